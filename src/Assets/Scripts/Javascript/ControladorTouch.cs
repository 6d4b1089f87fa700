/*
 * Controls the camera with pinch zoom and one-finger horizontal panning. Each frame it derives pan
 * speed from the orthographic size, and derives left and right limits from the "Limites" object's
 * position and width. Two fingers moving closer raise orthographicSize by 0.2, and moving apart
 * lower it, within the min and max sizes. One finger drags the camera only while it is strictly
 * inside the limits. When the finger lifts past a limit, the camera eases back to one unit inside
 * that limit. Static flags let other scripts switch zoom or panning off.
 */
using System;
using UnityEngine;
[Serializable]
public class ControladorTouch : MonoBehaviour
{
	[NonSerialized]
	public static bool zoomAutorizado;
	[NonSerialized]
	public static bool desplazamientoAutorizado;
	public float maxCamaraSize = 20;
	public float minCamaraSize = 2;
	private float limiteTop;
	private float limiteBottom;
	private float limiteLeft;
	private float limiteRight;
	private GameObject limites;
	private GameObject niveles;
	/// <summary>
	/// Finger gap from the last two-touch frame, compared with the new gap to pick the zoom
	/// direction.
	/// </summary>
	private float distanciaToques;
	private float smooth;
	private bool recuperarPosicion;
	private float tempRecuperarPosicion;
	private string tipoRecuperacion;
	
	public ControladorTouch()
	{
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void OnEnable()
	{
		niveles = GameObject.Find("Niveles");
		limites = GameObject.Find("Limites");
		smooth = 0.2f;
		// Enabling the component switches both zoom and panning back on.
		zoomAutorizado = true;
		desplazamientoAutorizado = true;
		limiteLeft = limites.transform.localScale.x - limites.transform.localScale.x / 2;
		limiteRight = -limiteLeft;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Pan speed follows zoom. With max 20, a size of 20 gives 0.1 and a size of 2 gives 0.01,
		// so the same drag moves the camera ten times farther when zoomed out.
		smooth = camera.orthographicSize * 0.1f / maxCamaraSize;
		// The limits span the Limites object's x scale, centred on its x position. At x 0 with
		// scale 40 they are -20 and 20.
		limiteLeft = limites.transform.position.x - limites.transform.localScale.x / 2;
		limiteRight = limites.transform.position.x + limites.transform.localScale.x / 2;
		if (Input.touchCount == 2)
		{
			if (zoomAutorizado)
			{
				Touch t0 = Input.GetTouch(0);
				Touch t1 = Input.GetTouch(1);
				if (t0.phase == TouchPhase.Moved || t1.phase == TouchPhase.Moved)
				{
					if (Vector2.Distance(t0.position, t1.position) < distanciaToques)
					{
						if (camera.orthographicSize < maxCamaraSize)
						{
							// The check runs before the 0.2 step, so the size can end just past
							// the bound. For example, 19.9 becomes 20.1.
							camera.orthographicSize = camera.orthographicSize + 0.2f;
						}
					}
					else
					{
						if (Vector2.Distance(t0.position, t1.position) > distanciaToques && camera.orthographicSize > minCamaraSize)
						{
							camera.orthographicSize = camera.orthographicSize - 0.2f;
						}
					}
				}
				distanciaToques = Vector2.Distance(t0.position, t1.position);
			}
		}
		else
		{
			if (Input.touchCount == 1)
			{
				if (desplazamientoAutorizado)
				{
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Moved)
					{
						// Drags apply only while the camera is strictly between the limits. Once a
						// move carries it past one, further drags do nothing until the ease-back
						// returns it. The delta is subtracted, so the view moves opposite to the
						// finger.
						if (transform.position.x > limiteLeft)
						{
							if (transform.position.x < limiteRight)
							{
								float x = transform.position.x - t.deltaPosition.x * smooth;
								var position = transform.position;
								position.x = x;
								transform.position = position;
							}
						}
					}
					else
					{
						// Recovery is decided only when the finger lifts, by which side, if any,
						// the camera has passed.
						if (t.phase == TouchPhase.Ended)
						{
							if (transform.position.x < limiteLeft)
							{
								recuperarPosicion = true;
								tipoRecuperacion = "left";
							}
							else
							{
								if (transform.position.x > limiteRight)
								{
									recuperarPosicion = true;
									tipoRecuperacion = "right";
								}
								else
								{
									recuperarPosicion = false;
									tipoRecuperacion = string.Empty;
								}
							}
						}
					}
				}
			}
		}
		if (recuperarPosicion)
		{
			if (tipoRecuperacion == "left")
			{
				// The lerp factor grows by 2 × deltaTime each frame. At 60 fps it reaches 1 after
				// about 30 frames (half a second), and the camera then sits at limiteLeft + 1.
				float x = Mathf.Lerp(transform.position.x, limiteLeft + 1, tempRecuperarPosicion);
				var position = transform.position;
				position.x = x;
				transform.position = position;
				tempRecuperarPosicion += 2 * Time.deltaTime;
			}
			else
			{
				if (tipoRecuperacion == "right")
				{
					float x = Mathf.Lerp(transform.position.x, limiteRight - 1, tempRecuperarPosicion);
					var position = transform.position;
					position.x = x;
					transform.position = position;
					tempRecuperarPosicion += 2 * Time.deltaTime;
				}
				else
				{
					// Any other recovery type simply ends recovery.
					tempRecuperarPosicion = 1;
				}
			}
			// The factor is reset so the next recovery starts its ease from zero.
			if (tempRecuperarPosicion >= 1)
			{
				recuperarPosicion = false;
				tempRecuperarPosicion = 0;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
