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

	public double numTerres;

	public double obstaclesXterra;

	public double numObjsFila;

	public double separacio;

	public double puntiniciQuads;

	public double puntFinZones;

	public double bonus_num;

	public double bonus_Cntr;

	public Array ArrBonusPos;

	public double ampladaTrams;

	public double espaiEntreMalos;

	public double malosEspai;

	public double numBonusZona;

	public Array arrRnd;

	public Array arrayColors;

	public Array arrayTatoos;

	public double maximForatsFila;

	public double minimForatsFila;

	public Texture tatoos1_txtr;

	public Texture tatoos2_txtr;

	public Texture tatoos3_txtr;

	public Texture tatoos4_txtr;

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
		Application.ExternalCall("inicioPartida");
	}

	public virtual void creacionismo()
	{
		rndBonus();
		GameObject gameObject = GameObject.Find("scenario");
		double num = 0;
		GameObject gameObject2 = null;
		gameObject2 = (GameObject)Instantiate(finEstadio);
		double num2 = ampladaTrams * (numTerres - 1) + ampladaTrams / 2 + 99.5f;
		Vector3 position = gameObject2.transform.position;
		float num3;
		position.z = (num3 = (float)num2);
		gameObject2.transform.position = position;
		gameObject2.transform.parent = gameObject.transform;
		for (int i = 0; i < numTerres; i++)
		{
			GameObject gameObject3 = null;
			GameObject gameObject4 = new GameObject();
			gameObject4.transform.name = RuntimeServices.op_Addition("modul", i);
			gameObject3 = (GameObject)Instantiate(terra_pb);
			gameObject3.transform.name = "terra";
			gameObject3.transform.parent = gameObject4.transform;
			for (int j = 0; j < obstaclesXterra; j++)
			{
				GameObject gameObject5 = new GameObject();
				GameObject gameObject6 = new GameObject();
				double num6 = UnityEngine.Random.Range(1, (int)maximForatsFila);
				double num7 = UnityEngine.Random.Range(0, (int)(numObjsFila - 1));
				Array array = new Array();
				if (num7 == 4 && num6 == 1)
				{
					Debug.Log("ARREGLADOOOOOOOOOOO");
					double num9 = UnityEngine.Random.Range(1, 4);
					double num10 = UnityEngine.Random.Range(1, 3);
					num7 = ((!(num10 == 1)) ? (4 + num9) : (4 - num9));
				}
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("fila_", j), " posrnd "), num7), " numBuits "), num6));
				GameObject gameObject7 = null;
				gameObject7 = (GameObject)Instantiate(finzona);
				gameObject7.transform.name = "finZona";
				double num11 = espaiEntreMalos * numObjsFila + 80;
				Vector3 localScale = gameObject7.transform.localScale;
				float num12;
				localScale.x = (num12 = (float)num11);
				gameObject7.transform.localScale = localScale;
				double num13 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + 35.0;
				Vector3 position2 = gameObject7.transform.position;
				float num14;
				position2.z = (num14 = (float)num13);
				gameObject7.transform.position = position2;
				int y = 0;
				Vector3 position3 = gameObject7.transform.position;
				float num15;
				position3.x = (num15 = y);
				gameObject7.transform.position = position3;
				GameObject gameObject8 = null;
				gameObject8 = (GameObject)Instantiate(iniciozona);
				gameObject8.transform.name = "iniciozona";
				double num16 = espaiEntreMalos * numObjsFila + 80;
				Vector3 localScale2 = gameObject8.transform.localScale;
				float num17;
				localScale2.x = (num17 = (float)num16);
				gameObject8.transform.localScale = localScale2;
				double num18 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio - separacio + 45.0;
				Vector3 position4 = gameObject8.transform.position;
				float num19;
				position4.z = (num19 = (float)num18);
				gameObject8.transform.position = position4;
				int y2 = 0;
				Vector3 position5 = gameObject8.transform.position;
				float num20;
				position5.x = (num20 = y2);
				gameObject8.transform.position = position5;
				double num21 = num7 + num6;
				if (RuntimeServices.ToBool(ArrBonusPos[j]))
				{
					GameObject gameObject9 = null;
					gameObject9 = (GameObject)Instantiate(bonus_pb);
					double num22 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio - (double)UnityEngine.Random.Range(0, 90);
					Vector3 position6 = gameObject9.transform.position;
					float num23;
					position6.z = (num23 = (float)num22);
					gameObject9.transform.position = position6;
					gameObject9.transform.name = "bonus";
					int y3 = UnityEngine.Random.Range(-20, 20);
					Vector3 position7 = gameObject9.transform.position;
					float num24;
					position7.x = (num24 = y3);
					gameObject9.transform.position = position7;
					gameObject9.transform.parent = gameObject5.transform;
				}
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
						double ampladaHeca = num21 - numObjsFila;
						array[k] = calculForats(ampladaHeca, k, num7, num6);
					}
				}
				for (int l = 0; l < numObjsFila; l++)
				{
					GameObject gameObject10 = null;
					if (RuntimeServices.EqualityOperator(array[l], false) && l != 4)
					{
						gameObject10 = (GameObject)Instantiate(obstaclesBuits_pb);
						gameObject10.transform.name = "paretBuida";
						Transform transform = null;
						Transform transform2 = null;
						transform2 = gameObject10.transform.FindChild("rotar_col_dreta");
						transform = gameObject10.transform.FindChild("rotar_col_esq");
						double num25 = espaiEntreMalos;
						Vector3 localPosition = transform2.transform.localPosition;
						float num26;
						localPosition.x = (num26 = (float)num25);
						transform2.transform.localPosition = localPosition;
						num25 = 0.0 - espaiEntreMalos;
						Vector3 localPosition2 = transform.transform.localPosition;
						float num27;
						localPosition2.x = (num27 = (float)num25);
						transform.transform.localPosition = localPosition2;
						num25 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + 15.0;
						Vector3 position8 = gameObject10.transform.position;
						float num28;
						position8.z = (num28 = (float)num25);
						gameObject10.transform.position = position8;
					}
					else
					{
						double num29 = UnityEngine.Random.Range(1, 30);
						double num30 = Mathf.Round(UnityEngine.Random.Range(0, 4));
						double num31 = Mathf.Round(UnityEngine.Random.Range(0, 4));
						gameObject10 = (GameObject)Instantiate(obstacles_pb);
						gameObject10.transform.name = "malo";
						Transform transform3 = null;
						transform3 = gameObject10.transform.FindChild("Badplayer");
						GameObject gameObject11 = null;
						gameObject11 = (GameObject)transform3.transform.FindChild("player").gameObject;
						gameObject11.GetComponent<Renderer>().material.color = (Color)arrayColors[(int)num30];
						gameObject11.GetComponent<Renderer>().material.mainTexture = (Texture)RuntimeServices.Coerce(arrayTatoos[(int)num31], typeof(Texture));
						double num32 = (0.0 - ampladaTrams / 2) + separacio + (double)j * separacio + num29;
						Vector3 position9 = gameObject10.transform.position;
						float num33;
						position9.z = (num33 = (float)num32);
						gameObject10.transform.position = position9;
					}
					double num34 = (0.0 - Mathf.Round((float)(numObjsFila / 2)) * espaiEntreMalos) + (double)l * espaiEntreMalos;
					Vector3 position10 = gameObject10.transform.position;
					float num35;
					position10.x = (num35 = (float)num34);
					gameObject10.transform.position = position10;
					float y4 = -2.2f;
					Vector3 position11 = gameObject10.transform.position;
					float num36;
					position11.y = (num36 = y4);
					gameObject10.transform.position = position11;
					gameObject10.transform.parent = gameObject6.transform;
					gameObject7.transform.parent = gameObject6.transform;
					gameObject8.transform.parent = gameObject6.transform;
					gameObject6.transform.name = RuntimeServices.op_Addition("contMoure_", j);
					gameObject6.transform.parent = gameObject5.transform;
					gameObject5.transform.name = RuntimeServices.op_Addition("fila_", j);
					gameObject5.transform.parent = gameObject4.transform;
					gameObject4.transform.parent = gameObject.transform;
					num++;
				}
			}
			double num37 = (double)i * ampladaTrams;
			Vector3 localPosition3 = gameObject4.transform.localPosition;
			float num38;
			localPosition3.z = (num38 = (float)num37);
			gameObject4.transform.localPosition = localPosition3;
		}
	}

	public virtual bool calculForats(double espaisEsquerre, double n, double pos, double buits)
	{
		bool result = default(bool);
		double num = numObjsFila - buits;
		double num2 = num + espaisEsquerre;
		result = ((n <= espaisEsquerre) ? false : ((!(n <= espaisEsquerre) && !(n > num2)) ? true : false));
		return result;
	}

	public virtual void rndBonus()
	{
		arrRnd = new Array();
		ArrBonusPos = new Array();
		Debug.Log(RuntimeServices.op_Addition(" RANDOM BONUS ", numBonusZona));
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
