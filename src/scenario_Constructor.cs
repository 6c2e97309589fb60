/*
 * Builds a procedural track of obstacle rows under the scene object named "scenario". Start sets
 * the layout constants and notifies the hosting page; creacionismo must run after it, because it
 * relies on those values. creacionismo first calls rndBonus to choose the rows that get a bonus.
 * For each module and each row, it picks a run of gaps, marks each column as wall or gap
 * (calculForats handles runs that pass the last column), and spawns the prefabs. comprovaNum is
 * the duplicate check that rndBonus uses.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class scenario_Constructor : MonoBehaviour
{
	public GameObject terra_pb;

	public GameObject obstacles_pb;

	public GameObject obstaclesBuits_pb;

	public GameObject bonus_pb;

	public GameObject finzona;

	public GameObject iniciozona;

	public GameObject finEstadio;

	/// <summary>
	/// Count of track modules. Each module is ampladaTrams long and is placed at z = i *
	/// ampladaTrams.
	/// </summary>
	public double numTerres;

	/// <summary>
	/// Rows per module. It also bounds the row indices that rndBonus can choose.
	/// </summary>
	public double obstaclesXterra;

	/// <summary>
	/// Columns per row. With 9 columns the centre is index 4 at x = 0.
	/// </summary>
	public double numObjsFila;

	/// <summary>
	/// Z distance between rows. With 1790 / 9 it is about 198.89.
	/// </summary>
	public double separacio;

	public double puntiniciQuads;

	public double puntFinZones;

	public double bonus_num;

	public double bonus_Cntr;

	/// <summary>
	/// One flag per row, indexed by the row number j, telling whether that row spawns a bonus.
	/// </summary>
	public Array ArrBonusPos;

	public double ampladaTrams;

	/// <summary>
	/// X spacing between columns, and the offset of a gap wall's two side columns.
	/// </summary>
	public double espaiEntreMalos;

	public double malosEspai;

	public double numBonusZona;

	/// <summary>
	/// Distinct row numbers picked by rndBonus for bonuses.
	/// </summary>
	public Array arrRnd;

	public Array arrayColors;

	public Array arrayTatoos;

	/// <summary>
	/// Exclusive upper bound for the gap count. A row gets between 1 and maximForatsFila - 1 gaps.
	/// </summary>
	public double maximForatsFila;

	public double minimForatsFila;

	public Texture tatoos1_txtr;

	public Texture tatoos2_txtr;

	public Texture tatoos3_txtr;

	public Texture tatoos4_txtr;

	/// <summary>
	/// Sets the layout constants that creacionismo relies on. separacio must be computed after
	/// ampladaTrams and obstaclesXterra are set.
	/// </summary>
	public virtual void Start()
	{
		numTerres = 1;
		arrayTatoos = new Array(tatoos1_txtr, tatoos2_txtr, tatoos3_txtr, tatoos4_txtr);
		bonus_num = Mathf.Round((float)(numTerres / 2));
		arrayColors = new Array(new Color(0.25f, 0.25f, 0.25f), new Color(0.4f, 0.4f, 0.4f), new Color(0.65f, 0.65f, 0.65f), new Color(0.9f, 0.9f, 0.9f));
		obstaclesXterra = 9;
		numObjsFila = 9;
		malosEspai = 5;
		espaiEntreMalos = 14;
		puntFinZones = 7;
		ampladaTrams = 1790;
		separacio = ampladaTrams / obstaclesXterra;
		Debug.Log("-----> INICIO");
		// Calls a JavaScript function on the page hosting the player to signal that the game has
		// started.
		Application.ExternalCall("inicioPartida");
	}

	public virtual void creacionismo()
	{
		// Must run first, because ArrBonusPos is read per row below.
		rndBonus();
		GameObject scenario = GameObject.Find("scenario");
		GameObject finEstadioObj = (GameObject)Instantiate(finEstadio);
		// Places the stadium end past the last module. With one module: 0 + 895 + 99.5 = 994.5.
		double num2 = ampladaTrams * (numTerres - 1) + ampladaTrams / 2 + 99.5f;
		Vector3 position = finEstadioObj.transform.position;
		position.z = (float)num2;
		finEstadioObj.transform.position = position;
		finEstadioObj.transform.parent = scenario.transform;
		for (int i = 0; i < numTerres; i++)
		{
			GameObject modul = new GameObject();
			modul.transform.name = "modul" + i;
			GameObject terra = (GameObject)Instantiate(terra_pb);
			terra.transform.name = "terra";
			terra.transform.parent = modul.transform;
			for (int j = 0; j < obstaclesXterra; j++)
			{
				GameObject fila = new GameObject();
				GameObject contMoure = new GameObject();
				// Integer Random.Range excludes its max, so the gap count is 1 to maximForatsFila
				// - 1 and the gap start is 0 to 7.
				double num6 = UnityEngine.Random.Range(1, (int)maximForatsFila);
				double num7 = UnityEngine.Random.Range(0, (int)(numObjsFila - 1));
				Array array = new Array();
				// Column 4 always gets an obstacle (see the l != 4 test below). A single gap there
				// would leave the row with no opening, so the gap moves to 1–3 or 5–7.
				if (num7 == 4 && num6 == 1)
				{
					Debug.Log("ARREGLADOOOOOOOOOOO");
					double num9 = UnityEngine.Random.Range(1, 4);
					double num10 = UnityEngine.Random.Range(1, 3);
					num7 = ((!(num10 == 1)) ? (4 + num9) : (4 - num9));
				}
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("fila_", j), " posrnd "), num7), " numBuits "), num6));
				GameObject finZonaObj = (GameObject)Instantiate(finzona);
				finZonaObj.transform.name = "finZona";
				double num11 = espaiEntreMalos * numObjsFila + 80;
				Vector3 localScale = finZonaObj.transform.localScale;
				localScale.x = (float)num11;
				finZonaObj.transform.localScale = localScale;
				// Row base z is -ampladaTrams/2 + separacio * (j + 1). For j = 0 the end zone sits
				// at -895 + 198.89 + 35 ≈ -661.1.
				double num13 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + 35.0;
				Vector3 position2 = finZonaObj.transform.position;
				position2.z = (float)num13;
				finZonaObj.transform.position = position2;
				Vector3 position3 = finZonaObj.transform.position;
				position3.x = 0;
				finZonaObj.transform.position = position3;
				GameObject inicioZonaObj = (GameObject)Instantiate(iniciozona);
				inicioZonaObj.transform.name = "iniciozona";
				double num16 = espaiEntreMalos * numObjsFila + 80;
				Vector3 localScale2 = inicioZonaObj.transform.localScale;
				localScale2.x = (float)num16;
				inicioZonaObj.transform.localScale = localScale2;
				// The separacio terms cancel, so the start zone is one row step earlier: for j =
				// 0, -895 + 45 = -850.
				double num18 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio - separacio + 45.0;
				Vector3 position4 = inicioZonaObj.transform.position;
				position4.z = (float)num18;
				inicioZonaObj.transform.position = position4;
				Vector3 position5 = inicioZonaObj.transform.position;
				position5.x = 0;
				inicioZonaObj.transform.position = position5;
				// Exclusive end index of the gap run. When it reaches numObjsFila, the run passes
				// the last column.
				double num21 = num7 + num6;
				if (RuntimeServices.ToBool(ArrBonusPos[j]))
				{
					GameObject bonusObj = (GameObject)Instantiate(bonus_pb);
					// The bonus goes up to 89 units before the row base, at a random x from -20 to
					// 19.
					double num22 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio - (double)UnityEngine.Random.Range(0, 90);
					Vector3 position6 = bonusObj.transform.position;
					position6.z = (float)num22;
					bonusObj.transform.position = position6;
					bonusObj.transform.name = "bonus";
					int y3 = UnityEngine.Random.Range(-20, 20);
					Vector3 position7 = bonusObj.transform.position;
					position7.x = y3;
					bonusObj.transform.position = position7;
					bonusObj.transform.parent = fila.transform;
				}
				// true means obstacle and false means gap. Example: start 2 with 3 gaps gives
				// true,true,false,false,false,true,true,true,true.
				for (int k = 0; k < numObjsFila; k++)
				{
					if (!(num21 >= numObjsFila))
					{
						if (!(k >= num7))
						{
							array[k] = true;
						}
						if (!(k < num7) && !(k >= num21))
						{
							array[k] = false;
						}
						if (!(k >= num21))
						{
							continue;
						}
						array[k] = true;
					}
					else
					{
						// Number of gap positions beyond the last column, handed to calculForats.
						double ampladaHeca = num21 - numObjsFila;
						array[k] = calculForats(ampladaHeca, k, num7, num6);
					}
				}
				for (int l = 0; l < numObjsFila; l++)
				{
					GameObject gameObject10 = null;
					// Gap columns get a wall prefab with its side pieces moved to
					// ±espaiEntreMalos.
					if (RuntimeServices.EqualityOperator(array[l], false) && l != 4)
					{
						gameObject10 = (GameObject)Instantiate(obstaclesBuits_pb);
						gameObject10.transform.name = "paretBuida";
						Transform rotarDreta = gameObject10.transform.FindChild("rotar_col_dreta");
						Transform rotarEsq = gameObject10.transform.FindChild("rotar_col_esq");
						double num25 = espaiEntreMalos;
						Vector3 localPosition = rotarDreta.localPosition;
						localPosition.x = (float)num25;
						rotarDreta.localPosition = localPosition;
						num25 = 0.0 - espaiEntreMalos;
						Vector3 localPosition2 = rotarEsq.localPosition;
						localPosition2.x = (float)num25;
						rotarEsq.localPosition = localPosition2;
						num25 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + 15.0;
						Vector3 position8 = gameObject10.transform.position;
						position8.z = (float)num25;
						gameObject10.transform.position = position8;
					}
					else
					{
						// Obstacles get a random z offset of 1–29, and a colour and texture index
						// from 0 to 3.
						double num29 = UnityEngine.Random.Range(1, 30);
						double num30 = Mathf.Round(UnityEngine.Random.Range(0, 4));
						double num31 = Mathf.Round(UnityEngine.Random.Range(0, 4));
						gameObject10 = (GameObject)Instantiate(obstacles_pb);
						gameObject10.transform.name = "malo";
						Transform badplayer = gameObject10.transform.FindChild("Badplayer");
						GameObject player = badplayer.FindChild("player").gameObject;
						player.GetComponent<Renderer>().material.color = (Color)arrayColors[(int)num30];
						player.GetComponent<Renderer>().material.mainTexture = (Texture)RuntimeServices.Coerce(arrayTatoos[(int)num31], typeof(Texture));
						double num32 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + num29;
						Vector3 position9 = gameObject10.transform.position;
						position9.z = (float)num32;
						gameObject10.transform.position = position9;
					}
					// Mathf.Round(4.5) rounds to the even value 4, so x = -56 + 14 * l. That spans
					// -56 to 56 with column 4 at 0.
					double num34 = (0.0 - Mathf.Round((float)(numObjsFila / 2)) * espaiEntreMalos) + (double)l * espaiEntreMalos;
					Vector3 position10 = gameObject10.transform.position;
					position10.x = (float)num34;
					gameObject10.transform.position = position10;
					Vector3 position11 = gameObject10.transform.position;
					position11.y = -2.2f;
					gameObject10.transform.position = position11;
					// The parenting repeats on every column. Reassigning the same parent leaves
					// the hierarchy unchanged.
					gameObject10.transform.parent = contMoure.transform;
					finZonaObj.transform.parent = contMoure.transform;
					inicioZonaObj.transform.parent = contMoure.transform;
					contMoure.transform.name = "contMoure_" + j;
					contMoure.transform.parent = fila.transform;
					fila.transform.name = "fila_" + j;
					fila.transform.parent = modul.transform;
					modul.transform.parent = scenario.transform;
				}
			}
			double num37 = (double)i * ampladaTrams;
			Vector3 localPosition3 = modul.transform.localPosition;
			localPosition3.z = (float)num37;
			modul.transform.localPosition = localPosition3;
		}
	}

	/// <summary>
	/// Marks overflowed gap runs. Columns 0 to espaisEsquerre and those above numObjsFila - buits +
	/// espaisEsquerre are gaps; the rest are obstacles. Example: start 7 with 4 gaps gives overflow
	/// 2, so the gaps are columns 0, 1, 2 and 8. That is still 4 gaps.
	/// </summary>
	public virtual bool calculForats(double espaisEsquerre, double n, double pos, double buits)
	{
		bool result = default(bool);
		double num = numObjsFila - buits;
		double num2 = num + espaisEsquerre;
		result = ((n <= espaisEsquerre) ? false : ((!(n <= espaisEsquerre) && !(n > num2)) ? true : false));
		return result;
	}

	/// <summary>
	/// Rebuilds both arrays on every call, so earlier picks are dropped.
	/// </summary>
	public virtual void rndBonus()
	{
		arrRnd = new Array();
		ArrBonusPos = new Array();
		Debug.Log(RuntimeServices.op_Addition(" RANDOM BONUS ", numBonusZona));
		// Redraws until the value is new, so the picks are distinct values from 1 to
		// obstaclesXterra - 1. The loop can only finish while numBonusZona is at most that count.
		// Row 0 never gets a bonus.
		for (int i = 0; i < numBonusZona; i++)
		{
			double num = default(double);
			do
			{
				num = UnityEngine.Random.Range(1, (int)obstaclesXterra);
			}
			while (comprovaNum(arrRnd, num));
			arrRnd.push(num);
		}
		Debug.Log(RuntimeServices.op_Addition(" arrRnd ", arrRnd));
		// Every row is first set to false, then set to true when its index equals one of the
		// picks.
		for (int j = 0; j < obstaclesXterra; j++)
		{
			ArrBonusPos[j] = false;
			for (int k = 0; k < arrRnd.length; k++)
			{
				if (RuntimeServices.EqualityOperator(j, arrRnd[k]))
				{
					ArrBonusPos[RuntimeServices.UnboxInt32(arrRnd[k])] = true;
				}
			}
		}
	}

	/// <summary>
	/// Linear search that returns true as soon as an element of a equals obj under the runtime's
	/// equality, and false for an empty array.
	/// </summary>
	public virtual bool comprovaNum(Array a, double obj)
	{
		int i = 0;
		bool result;
		while (true)
		{
			if (i < a.length)
			{
				if (RuntimeServices.EqualityOperator(a[i], obj))
				{
					result = true;
					break;
				}
				i++;
				continue;
			}
			result = false;
			break;
		}
		return result;
	}
}
