/*
 * Sends named integer stats to a web API from a Unity component. Inicializa attaches the component
 * and stores the app id, and Awake asks the host page for user data. Datos stores the user id and
 * token. Stat sends a hashed request only after both are set.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

public class MiniJuegos:MonoBehaviour {
	public static MiniJuegos instancia;
	public static string app_id=string.Empty;
	public static string user_id=string.Empty;
	public static string user_token=string.Empty;

	public static void Inicializa(GameObject go_general, string app_id){
		go_general.AddComponent<MiniJuegos>();
		instancia=go_general.GetComponent<MiniJuegos>();
		MiniJuegos.app_id=app_id;
	}
	public static void Stat(string stat,int valor){
		if(user_id!=string.Empty && user_token!=string.Empty){
			string app=app_id;
			string act="stat";
			string param=stat+"|"+valor+"|"+user_id+"|"+user_token;
			// The hash input joins stat, a fixed string, valor, user_id and user_token with no
			// separators.
			string hash=CalculaSHA1(stat+"YOUR_HASH_SALT"+valor+user_id+user_token);
			string url="https://www.minigames.example/api/?g="+app+"&a="+act+"&p="+param+"&h="+hash;
			// Runs LlamadaAPI by name on the instance that Inicializa stored.
			instancia.StartCoroutine("LlamadaAPI",url);
			Application.ExternalCall("console.log",url.Replace(user_token,"***"));
		}
	}
	IEnumerator LlamadaAPI(string url){
		using WWW www=new WWW(url);
		yield return www;
	}
	static string CalculaSHA1(string cadena) {
		using SHA1 sha1=SHA1.Create();
		ASCIIEncoding encoding=new ASCIIEncoding();
		byte[] bytes=null;
		StringBuilder sb=new StringBuilder();
		bytes = sha1.ComputeHash(encoding.GetBytes(cadena));
		for(int i=0;i<bytes.Length;i++){
			// Writes two lowercase hex digits per byte, so the 20-byte SHA-1 digest becomes 40
			// characters.
			sb.AppendFormat("{0:x2}",bytes[i]);
		}
		return sb.ToString();
	}
	void Awake(){
		Application.ExternalCall("datos_get");
	}
	public void Datos(string datos){
		// Expects "id|token"; input without '|' makes d[1] throw IndexOutOfRangeException.
		string[] d=datos.Split ('|');
		user_id=d[0];
		user_token=d[1];
	}
}
