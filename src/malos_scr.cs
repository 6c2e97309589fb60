/*
 * Drives one enemy obstacle's reactions to the player object named "caracter_cont" through two
 * coroutines, one fed by collisions and one by trigger zones named by nom. Start caches the
 * "Badplayer" and "zonaAccio" children and several scene objects by name, so it must run before
 * either coroutine. Two flags are shared between the coroutines: noActivado switches trigger
 * handling from the zone logic to an indirect-hit fall, and mort, set when the player hits without
 * a bonus, turns later contacts into celebration animations. caigudaDreta, set by the "vincDreta"
 * and "vincEsquerra" zones, picks which side the enemy later falls to.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class malos_scr : MonoBehaviour
{
	public GameObject malo;
	public bool saltant;
	public bool mort;
	public Transform caracterAnim;
	public Transform zonaAccio;
	public GameObject ingameObj;
	public GameObject personatge;
	public bool activadoCollider;
	public bool noActivado;
	public bool caigudaDreta;
	public GameObject rompeSound;
	public GameObject caidaSound;
	public GameObject risas_snd;
	void  Start (){
		saltant = false; //valiable para controlar si esta saltando el obstaculo.
		malo = gameObject;
		mort = false;
		noActivado = false; //esta ben colocada ou non ...
		caracterAnim = malo.transform.FindChild("Badplayer"); //Referencia para hijo destructor
		zonaAccio = malo.transform.FindChild("zonaAccio");
		ingameObj = GameObject.Find("inGameController");
		risas_snd = GameObject.Find("risa_snd");
		rompeSound = GameObject.Find("destructor_snd");
		caidaSound = GameObject.Find("caida_snd");
		personatge = GameObject.Find("caracter_cont");
	}
	
	/// <summary>
	/// Only contacts from the player object count, and nom is not read here. With a bonus, the
	/// enemy falls to the caigudaDreta side, loses its physics and is destroyed 1.5 s later.
	/// Without one, the player's death coroutine starts, mort is set and a laugh plays 1.2 s later.
	/// </summary>
	public virtual IEnumerator  collisionReciver ( Collision collision , string nom  ){
		// CUANDO ESTEMOS EN BONUS E COLISIONE COS DOUS VENME CAER PARA UN LADO (O QUE SE QUE CAE)
		//################################
		// SE chocamos o cos malos remata ente pasa
		//################################
		if (!mort){
			// %%%%% PERSONA ACERO !!!!
			if(collision.gameObject.transform.name == "caracter_cont"){
				bool estatBonus = personatge.GetComponent<caracter_scr>().BonusComprover();
				// This is called before the bonus check, so it runs on both paths.
				personatge.GetComponent<caracter_scr>().choquesSimultaneos(caracterAnim,caigudaDreta);
				
				// %% ESTAMOS EN BONUS SAMAR
				if(estatBonus){
					StartCoroutine(personatge.GetComponent<caracter_scr>().destruttoreTxt());
					rompeSound.GetComponent<AudioSource>().Play();
					caidaSound.GetComponent<AudioSource>().Play();
					ingameObj.GetComponent<control_script>().logroMuro(); //paredes
					if(caigudaDreta){
						caracterAnim.GetComponent<Animation>().CrossFade("caiguda_D");
						caracterAnim.GetComponent<Animation>().CrossFadeQueued("risa");
					}else{
						caracterAnim.GetComponent<Animation>().CrossFade("caiguda_E");
						caracterAnim.GetComponent<Animation>().CrossFadeQueued("risa");
					}
					personatge.GetComponent<caracter_scr>().gastaBonus();
					// The Rigidbody and Collider are removed before the wait, so the enemy stops
					// taking part in physics while its 1.5 s fall animation plays.
					Destroy (caracterAnim.GetComponent<Rigidbody>());
					Destroy (caracterAnim.GetComponent<Collider>());

					yield return new WaitForSeconds (1.5f);
					print("DESTROYED "+caracterAnim.parent.gameObject.name);
					// caracterAnim is a child found under this GameObject's transform, so its
					// parent is this enemy, and destroying it also removes this script.
					Destroy(caracterAnim.parent.gameObject); ///DESTRUIMOS AL MALO
				}
				
				else{
					// %% ESTAMOS SIN BONUS   	
					Destroy (caracterAnim.GetComponent<Rigidbody>());
					StartCoroutine(personatge.GetComponent<caracter_scr>().mortPerson());
					caracterAnim.GetComponent<Animation>().CrossFade("choque");
					rompeSound.GetComponent<AudioSource>().Play();
					// mort is set only here. From then on collisionReciver takes the celebration
					// branch, and TriggerReciver ends with the "Celebration" crossfade.
					mort = true;
					yield return new WaitForSeconds(1.2f);
					risas_snd.GetComponent<AudioSource>().Play();
				}
			}
		}
		// ####################################### malo celebra que morre o caracteser
		else{
			if( collision.gameObject.transform.name == "caracter_cont" && mort){
				// CrossFadeQueued waits for the current clip, so the celebration follows the
				// "choque" clip that is already playing.
				caracterAnim.GetComponent<Animation>().CrossFadeQueued("Celebration");
				Debug.Log("CEELBRACIO DSDE MALO SCRIPT");
			}
		}
		
		
	}

	/// <summary>
	/// nom names the child zone whose trigger fired. The immunity flag and the simultaneous-hit
	/// count are read once on entry, before any yield.
	/// </summary>
	public virtual IEnumerator  TriggerReciver ( Collider other , string nom  ){
		ingameObj = GameObject.Find("inGameController");
		double numBonus = ingameObj.GetComponent<control_script>().getBonus();
		
		bool inmunidad = personatge.GetComponent<caracter_scr>().getInmunidad();
		bool RotarOK = false;
		bool zonaAccioBool = false;
		double choques_cntr = personatge.GetComponent<caracter_scr>().getChoquesSimultaneos();
		
		if(!noActivado){ //se aun esta sen activar
			if(other.gameObject.transform.name == "caracter_cont"&& !mort){
				// %% Zona de animación – Aquí se inicia la animación de choque facial de los personajes.
				if(nom == "zonaAnim"){
					caracterAnim.GetComponent<Animation>().CrossFade("choque");
					caracterAnim.GetComponent<Animation>().CrossFadeQueued("correr");					
					personatge.GetComponent<caracter_scr>().choquePerso();
				}
				if(nom == "zonaAccio"){
					personatge.GetComponent<caracter_scr>().setRivalActiu(gameObject);
					personatge.GetComponent<caracter_scr>().setZonaAccio(); // estamos nesta zona
					
					caracterAnim.GetComponent<maloLook>().enabled = true;
					
					caracterAnim.gameObject.GetComponent<Collider>().isTrigger = false;
					afegirRigibody();
				}
					
				// If the player can no longer rotate but is inside the action zone, the enemy
				// becomes solid so the player hits it. If rotation is still allowed, the Rigidbody
				// is removed and the collider becomes a trigger, so the player passes through.
				if(nom == "estatAccio"){
					zonaAccioBool = personatge.GetComponent<caracter_scr>().getZonaAccio();
					RotarOK = personatge.GetComponent<caracter_scr>().getRotarBool();
					Debug.Log("ENTRO ESTAT ACCIO  " +
						"zonAccio "+zonaAccioBool+
						" rotarOK " + RotarOK);
					
					caracterAnim.GetComponent<maloLook>().removeMe();
					personatge.GetComponent<caracter_scr>().pararFila();
					
					// NO PODEMOS ROTAR NO SEGUNDO ELEMENTO, YA NON PODEMOS (SE NON TIPA FORA O)
					
					// caemos
					if(!RotarOK && zonaAccioBool != false){
						afegirRigibody();
						caracterAnim.gameObject.GetComponent<Collider>().isTrigger = false;
					}
					
					else if(RotarOK){ //podemos rotar aun
						if(zonaAccioBool){ //se estamos na zona do malo
							removeRigibody();
							caracterAnim.gameObject.transform.GetComponent<Collider>().isTrigger = true;  // colicionar
						}
					}
					
					
					// This sits outside both branches, so every "estatAccio" entry cancels the
					// rotate click.
					print("JA NO POTS ROTAR");
					personatge.GetComponent<caracter_scr>().anularClicRotar();

				}
					
				if(nom == "vincDreta"){
					Debug.Log("VE PER LA DRETA!");
					caigudaDreta = true;
				}
				if(nom == "vincEsquerra"){
					Debug.Log("VE PER L'ESQUERRE!");
					caigudaDreta = false;
				}
			}
		}
		
		else { //estamos desactivados
			// Once deactivated, only a "Badplayer" trigger counts, and only while the player has
			// immunity, a positive simultaneous-hit count and mort is unset. The enemy then falls
			// to the caigudaDreta side, and the laugh is queued 0.7 s later.
			if( inmunidad && nom == "Badplayer" && choques_cntr > 0 && !mort){
				print("CHOQUE NO DIRECTO");
				rompeSound.GetComponent<AudioSource>().Play();
				caidaSound.GetComponent<AudioSource>().Play();
				if(caigudaDreta){
					caracterAnim.GetComponent<Animation>().CrossFade("caiguda_D");
					yield return new WaitForSeconds(0.7f);
					caracterAnim.GetComponent<Animation>().CrossFadeQueued("risa");
				}else{
					caracterAnim.GetComponent<Animation>().CrossFade("caiguda_E");
					yield return new WaitForSeconds(0.7f);
					caracterAnim.GetComponent<Animation>().CrossFadeQueued("risa");
				}
			}
		}
		// This is checked after both branches, so any trigger that arrives once mort is set plays
		// "Celebration" after 0.5 s.
		if(mort){
			yield return new WaitForSeconds(0.5f);
			caracterAnim.GetComponent<Animation>().CrossFade("Celebration");
			Debug.Log("CELEBREN MORT ALTRES");
		}
	}
	/// <summary>
	/// The mass of 80 and the frozen Y position keep the body on its current height, so physics can
	/// only move it within the horizontal plane.
	/// </summary>
	public virtual void  afegirRigibody (){
		caracterAnim.gameObject.AddComponent<Rigidbody>();
		caracterAnim.GetComponent<Rigidbody>().mass = 80;
		caracterAnim.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
	}
	public virtual void  removeRigibody (){
		print("DESTROY RIGIBYDID ");
		Destroy (caracterAnim.GetComponent<Rigidbody>());
	}
	/// <summary>
	/// Nothing in this class clears noActivado after Start, so the switch to the deactivated
	/// trigger handling is permanent.
	/// </summary>
	public virtual void noActivo (){
		noActivado = true;
	}

	public virtual void Main (){}
}
