using UnityEngine;

/// <summary>
/// Control del objeto de disparar de la miniGun
/// </summary>
public class MiniGunShooting : MonoBehaviour {

	/// <summary>
	/// Canones
	/// </summary>
	public GameObject[] Barrells;
	
	/// <summary>
	/// La bala
	/// </summary>
	public GameObject bullet;
	
	/// <summary>
	/// Si tiene dos canones
	/// </summary>
	public bool TwoBarrells;
	
	/// <summary>
	///El disparo de gunfire
	/// </summary>
	public GameObject Gunfire;
	
	/// <summary>
	/// El efecto de explosión 1
	/// </summary>
	GameObject Explotion1;
	
	/// <summary>
	/// El efecto de explosión 2
	/// </summary>
	GameObject Explotion2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Generar una bala
	/// </summary>
	public void GenerarBala(){//generar bala
		// One bullet and muzzle flash per barrel; flashes are parented to the gun so they follow
		// it. Barrells needs two entries when TwoBarrells is set, one otherwise.
		if(TwoBarrells){
		Instantiate(bullet,Barrells[0].transform.position,Quaternion.identity);
		Explotion1 = Instantiate(Gunfire,Barrells[0].transform.position,Gunfire.transform.rotation);
		Explotion1.transform.parent = gameObject.transform;
		Instantiate(bullet,Barrells[1].transform.position,Quaternion.identity);
		Explotion2 = Instantiate(Gunfire,Barrells[1].transform.position,Gunfire.transform.rotation);
		Explotion2.transform.parent = gameObject.transform;
		}else{
			Instantiate(bullet,Barrells[0].transform.position,Quaternion.identity);
			Explotion1 = Instantiate(Gunfire,Barrells[0].transform.position,Gunfire.transform.rotation);
			Explotion1.transform.parent = gameObject.transform;
		}
		}
}
