/*
 * Persists across scene loads and, every frame, enables or disables the scene's
 * "AdvertisementManager" object to match the public static mostrarAnuncios flag, writing the
 * chosen state into a persistent GUIText it creates.
 */
using System;
using UnityEngine;

[Serializable]
public class Admob : MonoBehaviour
{
	[NonSerialized]
	public static bool mostrarAnuncios;
	private GameObject ad;
	private GameObject textoAnuncios;

	public virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
		mostrarAnuncios = true;
		ad = GameObject.Find("AdvertisementManager");

		// Starting it inactive lets the first Update see the flag true and turn ads on through
		// AdvertisementHandler.
		if (ad != null)
			ad.SetActive(false);
	}

	public virtual void Start()
	{
		textoAnuncios = new GameObject();
		DontDestroyOnLoad(textoAnuncios);
		textoAnuncios.AddComponent(typeof(GUIText));
		textoAnuncios.transform.localPosition = new Vector3(0.3f, 0.3f, 1);
	}

	public virtual void Update()
	{
		if (mostrarAnuncios && !ad.activeInHierarchy) {
			ad.SetActive(true);
			AdvertisementHandler.EnableAds();
			textoAnuncios.guiText.text = "muestro anuncios";
		} else if (!mostrarAnuncios && ad.activeInHierarchy) {
			ad.SetActive(false);
			textoAnuncios.guiText.text = "no muestro anuncios";
		}
	}

	public virtual void Main()
	{
	}

	static Admob()
	{
	}
}
