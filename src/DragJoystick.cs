/*
 * A touch joystick. When a finger touches, the collider hit by a ray from sourceCamera is dragged
 * over a plane that faces the camera, staying within distanciaMaxima of the rest position
 * posicionOriginal. Each frame, Update turns this object's x/z offset into a -1..1 Vector2.
 * LateUpdate then broadcasts that vector to positionListener. FingerRay keeps dragRay on the
 * tracked finger for both OnTouchDown and Update.
 */
using UnityEngine;

public class DragJoystick : MonoBehaviour
{

  public float distanciaMaxima;
  public Camera sourceCamera;
  public GameObject positionListener;
  public int numeroControlador;

  private bool dragging;
  private int fingerID;
  private Plane PlanoDesplazamiento;
  private Transform currTarget;
  private Vector3 clickOffSet;
  private float hitDistance;
  private Ray dragRay;
  private RaycastHit draggingRayInfo;
  private Vector3 posicionOriginal;
  private Vector2 posicionNormalizada;
  private Vector3 posicionDelta;
  private bool touchDrag;
  private int modoDeJuego;
  private GameObject mainAppController;
  public bool Joystick1;



  void Start()
  {
    mainAppController = GameObject.FindGameObjectWithTag("AppController");
    if (modoDeJuego == (int)GlobalVars.modosDeJuego.multiplayer)
    {
      if (Joystick1)
      {
        if (Network.isClient)
          sourceCamera = GameObject.FindGameObjectWithTag("GUICamera2").GetComponent<Camera>();
        else
          sourceCamera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
      }
      else
      {
        if (Network.isServer)
          sourceCamera = GameObject.FindGameObjectWithTag("GUICamera2").GetComponent<Camera>();
        else
          sourceCamera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
      }
      
    }
      
    else
    {
      // Only look the camera up by tag when none was assigned.
      if(!sourceCamera)
        sourceCamera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
    }
    posicionOriginal = gameObject.transform.position;
  }
  public void resetPosition()
  {
    // Re-records the rest point that the clamping and normalizing measure from.
    posicionOriginal = gameObject.transform.position;
  }

  void Update()
  {
    if (dragging)
    {
      dragging = FingerRay();
      PlanoDesplazamiento.Raycast(dragRay, out hitDistance);
      // Once the finger lifts, the delta is zero, so the target snaps back to posicionOriginal.
      posicionDelta = dragging ? dragRay.GetPoint(hitDistance) + clickOffSet - posicionOriginal : Vector3.zero;
      // Clamp to a circle, e.g. distanciaMaxima 2 and delta (3,0,4) of length 5 give (1.2,0,1.6).
      if (posicionDelta.magnitude > distanciaMaxima)
        posicionDelta = posicionDelta.normalized * distanciaMaxima;
      currTarget.position = posicionOriginal + posicionDelta;
    }
    if (Network.isClient && numeroControlador == 2)
    {
      // Axes are inverted here. With x at posicionOriginal.x + distanciaMaxima, InverseLerp gives
      // 1 and Lerp(1,-1,1) gives -1, where the other branch gives +1. InverseLerp clamps, so
      // values stay within -1..1.
      posicionNormalizada = new Vector2(Mathf.Lerp(1, -1, Mathf.InverseLerp(posicionOriginal.x - distanciaMaxima, posicionOriginal.x + distanciaMaxima, gameObject.transform.position.x)), Mathf.Lerp(1, -1, Mathf.InverseLerp(posicionOriginal.z - distanciaMaxima, posicionOriginal.z + distanciaMaxima, gameObject.transform.position.z)));
    }
    else
      posicionNormalizada = new Vector2(Mathf.Lerp(-1, 1, Mathf.InverseLerp(posicionOriginal.x - distanciaMaxima, posicionOriginal.x + distanciaMaxima, gameObject.transform.position.x)), Mathf.Lerp(-1, 1, Mathf.InverseLerp(posicionOriginal.z - distanciaMaxima, posicionOriginal.z + distanciaMaxima, gameObject.transform.position.z)));
  }


  void LateUpdate()
  {
    positionListener.BroadcastMessage("PositionXY_Touch", posicionNormalizada, SendMessageOptions.DontRequireReceiver);
  }

  void OnTouchDown(int p_fingerID)
  {
    if (!dragging)
    {
      dragging = true;
      touchDrag = true;
      fingerID = p_fingerID;
      FingerRay();
      // A touch that hits no collider does not start a drag.
      if (!Physics.Raycast(dragRay, out draggingRayInfo))
      {
        dragging = false;
        return;
      }
      currTarget = draggingRayInfo.transform;
      // The plane passes through the target and faces along the camera's view, so dragging keeps
      // the target's depth.
      PlanoDesplazamiento = new Plane(sourceCamera.transform.forward, currTarget.position);
      PlanoDesplazamiento.Raycast(dragRay, out hitDistance);
      // This offset keeps the grabbed point under the finger instead of jumping the target's
      // center to it.
      clickOffSet = currTarget.position - dragRay.GetPoint(hitDistance);
      
    }
  }

  // Aims dragRay through the finger's touch; false once that finger has lifted.
  bool FingerRay()
  {
    for (int i = 0; i < Input.touchCount; i++)
    {
      Touch touch = Input.GetTouch(i);
      if (touch.fingerId == fingerID && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
      {
        dragRay = sourceCamera.ScreenPointToRay(touch.position);
        return true;
      }
    }
    return false;
  }
}
