/*
 * Each target tag maps to a component whose GolpeValido decides whether the contact counts. Valid
 * hits spawn Efecto at Punta, and for enemies and bosses they also broadcast messageToSend through
 * messageListener and raise PlayerControl's counter and energy.
 */
using UnityEngine;

/// <summary>
/// Reacts to punch hits on enemies, bosses and item generators by spawning a hit effect and notifying the listener.
/// </summary>
public class PunchSounds : MonoBehaviour
{
    public GameObject messageListener;
    public string messageToSend;
    public GameObject Efecto;
    public GameObject Punta;

    /// <summary>
    /// Holds the result of the latest GolpeValido check; every tagged contact overwrites it.
    /// </summary>
    private bool golpevalido;




    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The tag checks are separate ifs, but a GameObject has a single tag, so at most one branch
    /// runs per contact.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D golpe)
    {


        if (golpe.CompareTag("Enemy"))
        {

            // The component is used directly, so every collider tagged Enemy must carry
            // ControladorEnemigo; likewise each boss tag needs its own control component.
            golpevalido = golpe.GetComponent<ControladorEnemigo>().GolpeValido();
            if (golpevalido ==true )
            {

                // Spawned at Punta's position rather than the collider's, with no parent.
                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

                // DontRequireReceiver lets the broadcast reach messageListener and its children
                // without an error when none has a method named messageToSend.
                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                // messageListener must carry PlayerControl; each valid hit raises both its counter
                // and its energy.
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }

        }
        if (golpe.CompareTag("Boss"))
        {
            golpevalido = golpe.GetComponent<SpikeControl>().GolpeValido();
            if (golpevalido)
            {

                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }
        }
        if (golpe.CompareTag("BossRouge"))
        {
            golpevalido = golpe.GetComponent<RougeControl>().GolpeValido();
            if (golpevalido)
            {

                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }
        }
        if (golpe.CompareTag("BossCoatl"))
        {
            golpevalido = golpe.GetComponent<CoatlControl>().GolpeValido();
            if (golpevalido)
            {
                
                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);
                
                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }
        }
        if (golpe.CompareTag("BossTetsu"))
        {
            golpevalido = golpe.GetComponent<TetsuControl>().GolpeValido();
            if (golpevalido)
            {

                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }
        }
        if (golpe.CompareTag("BossMark"))
        {
            golpevalido = golpe.GetComponent<MarkControl>().GolpeValido();
            if (golpevalido)
            {

                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

                messageListener.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
                messageListener.GetComponent<PlayerControl>().IncreaseCounter();
                messageListener.GetComponent<PlayerControl>().IncreaseEnergy();
            }
        }
        if (golpe.CompareTag("ItemGen"))
        {
            // Item generators only get the hit effect; they add no counter or energy and receive
            // no broadcast.
            golpevalido = golpe.GetComponent<ItemGenerator>().GolpeValido();
            if (golpevalido)
            {

                GameObject Golpes = Instantiate(Efecto, Punta.transform.position, Quaternion.identity);

            }
        }
    }
}
