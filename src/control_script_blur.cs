/*
 * The pause menu's camera effect: blurCam blurs the 3D view behind the pause menu and blurCamFora
 * clears it again when play resumes. The blur is the image effect on cam3d.
 */
using UnityEngine;
public partial class control_script
{
	public virtual void  blurCam ()
	{
		((BlurEffect)(cam3d.GetComponent("BlurEffect"))).enabled = true;
	}

	public virtual void  blurCamFora ()
	{
		((BlurEffect)(cam3d.GetComponent("BlurEffect"))).enabled = false;
	}
}
