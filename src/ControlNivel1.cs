using UnityEngine;

/// <summary>
/// Keeps four floor tiles and four background tiles in left-to-right order, swapping one end for a
/// fresh copy when the player passes a central tile, and respawns the two enemies after a 3 second
/// delay.
/// </summary>
public class ControlNivel1 : MonoBehaviour {
	//Variables
	public GameObject[] EnemySpawner;
	public GameObject[] Enemigos;
	public GameObject EnemigoBase;
	public GameObject player;
	public GameObject[] Foregrounds;
	public GameObject[] Backgrounds;
	public GameObject BaseBackground;
	public GameObject BaseForegrounds;
	public bool revivir1;
	public bool revivir2;
	public GameObject Bacgroundsfather;

	public bool ActivarModoJefePrueba;

	public float limiteSuperiorEscenario;
	public float limiteInferiorEscenario;


	public int numeroTotalEnemigos;

	public int numMindeEnemigos;

	public int numMaxdeEnemigos;

	public int ContadorPiso;
	bool modoJefe;
	float contar1;
	float contar2;
	GameObject camera;

	void Start () {
		//En este método obtenemos el players, la cámara, e iniciamos el audio del nivel.
		GetComponent<AudioSource>().Play();
		player = GameObject.FindGameObjectWithTag("Player");
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		// Start needs at least four Foregrounds already placed in order, because the camera limits
		// come from tiles 0 and 3.
		camera.GetComponent<CameraFollow>().minXAndY.x = Foregrounds[0].transform.position.x;
		camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[3].transform.position.x;
		ContadorPiso = 1;
	}

	void Update () {
		//Activación del modo debug.
		if(ActivarModoJefePrueba){
			permitirAvazar();
			ActivarModoJefePrueba = false;
		}
		//Modo sin Jefe
		if(!modoJefe){
			//Control para los pisos del escenario, estos van acomodados en de la siguiente forma (0,1,2,3), donde
			//el 1 y el 2 se consideran como los centrales.
			//El primer if indica que se deben de reacomodar los pisos 0 a 3, destruyendo el 3 (el ultimo) y creando uno nuevo detra del 0.
			if (player.transform.position.x < Foregrounds[1].transform.position.x){
				Destroy(Foregrounds[3]);
				Foregrounds[3]=Foregrounds[2];
				Foregrounds[2]=Foregrounds[1];
				Foregrounds[1]=Foregrounds[0];
				// The new tile is placed after the shift, so Foregrounds[1] here is the old tile
				// 0.
				Foregrounds[0]=Instantiate(BaseForegrounds, new Vector3(Foregrounds[1].transform.position.x -20.45f, Foregrounds[1].transform.position.y, 0),Quaternion.identity);
				Foregrounds[0].transform.parent=gameObject.transform;
			}
			//El segundo if indica que se de reordenar los pisos 0 a 3, destruyendo el primero y creando un nuevo piso al final.
			if (player.transform.position.x > Foregrounds[2].transform.position.x){
				Destroy(Foregrounds[0]);
				Foregrounds[0]=Foregrounds[1];
				Foregrounds[1]=Foregrounds[2];
				Foregrounds[2]=Foregrounds[3];
				Foregrounds[3]=Instantiate(BaseForegrounds, new Vector3(Foregrounds[2].transform.position.x +20.45f, Foregrounds[2].transform.position.y, 0),Quaternion.identity);
				Foregrounds[3].transform.parent=gameObject.transform;
				//Las tres lineas de comandos acomodan la camara en las orillas para que el jugador no pueda ir atrás.
				if(camera.GetComponent<CameraFollow>().maxXAndY.x < Foregrounds[3].transform.position.x){
					ContadorPiso++;
				}
				// After permitirAvazar sets ContadorPiso to 0 the limit follows again, until three
				// more counted recycles.
				if(ContadorPiso<3)
					camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[3].transform.position.x;



			}
			//El siguiente grupo de lineas hacen lo mismo que el grupo anterior pero con los backgrounds.

			if (player.transform.position.x < Backgrounds[1].transform.position.x){
				Destroy(Backgrounds[3]);
				Backgrounds[3]=Backgrounds[2];
				Backgrounds[2]=Backgrounds[1];
				Backgrounds[1]=Backgrounds[0];
				Backgrounds[0]=Instantiate(BaseBackground, new Vector3(Backgrounds[1].transform.position.x -19.71f, Backgrounds[1].transform.position.y, 0),Quaternion.identity);
				Backgrounds[0].transform.parent=Bacgroundsfather.transform;
			}

			if (player.transform.position.x > Backgrounds[2].transform.position.x){
				Destroy(Backgrounds[0]);
				Backgrounds[0]=Backgrounds[1];
				Backgrounds[1]=Backgrounds[2];
				Backgrounds[2]=Backgrounds[3];
				Backgrounds[3]=Instantiate(BaseBackground, new Vector3(Backgrounds[2].transform.position.x +19.71f, Backgrounds[2].transform.position.y, 0),Quaternion.identity);
				Backgrounds[3].transform.parent=Bacgroundsfather.transform;
			}

		}
		//Estas condiciones sirven para resurgir a los enemigos eliminados, donde cada uno requiere un spawner de enemigos deferente (evitar resurección consecutiva incesante de enemigo).
		if(revivir1){
			contar1 += Time.deltaTime;
			// Respawn happens on the first frame past 3 seconds, then the flag clears until
			// something sets it again.
			if(contar1 > 3){
				Enemigos[0] = Instantiate(EnemigoBase,new Vector3(EnemySpawner[0].transform.position.x,EnemySpawner[0].transform.position.y,0) ,Quaternion.identity);
				Enemigos[0].transform.parent=gameObject.transform;
				Enemigos[0].GetComponent<ControladorEnemigo>().controlador=gameObject;
				Enemigos[0].GetComponent<EnemigosIA>().controlador=gameObject;
				// direccion 1 or 2 picks which side of the player this enemy lines up on, and
				// numeroEnemigo is the number it reports back.
				Enemigos[0].GetComponent<EnemigosIA>().direccion = 1;
				Enemigos[0].GetComponent<ControladorEnemigo>().numeroEnemigo = 1;
				contar1=0;
				revivir1=false;
			}
		}

		if(revivir2){
			contar2 += Time.deltaTime;
			if(contar2 > 3){
				// This enemy is placed at z 1, unlike slot 0 at z 0.
				Enemigos[1] = Instantiate(EnemigoBase,new Vector3(EnemySpawner[1].transform.position.x,EnemySpawner[1].transform.position.y,1) ,Quaternion.identity);
				Enemigos[1].transform.parent=gameObject.transform;
				Enemigos[1].GetComponent<ControladorEnemigo>().controlador=gameObject;
				Enemigos[1].GetComponent<EnemigosIA>().controlador=gameObject;
				Enemigos[1].GetComponent<EnemigosIA>().direccion = 2;
				Enemigos[1].GetComponent<ControladorEnemigo>().numeroEnemigo = 2;
				contar2=0;
				revivir2=false;
			}
		}



	}

	public void permitirAvazar(){
		//La camara permite al jefe y al jugador trasladarse por el escenario, ajustándose según el nivel del personaje actual.
		camera.GetComponent<CameraFollow>().minXAndY.x = Foregrounds[1].transform.position.x;
		camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[2].transform.position.x;
		ContadorPiso = 0;

	}

	public void modoJefeStart(){
		//Elimina el permiso de avanzar a la camara, quedandose estática.
		camera.GetComponent<CameraFollow>().maxXAndY.x  = Foregrounds[3].transform.position.x;
		camera.GetComponent<CameraFollow>().minXAndY.x  = Foregrounds[3].transform.position.x;
		modoJefe = true;
	}
}
