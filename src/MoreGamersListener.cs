/*
 * Keeps one banner-ad listener alive across scene loads. While enabled it subscribes to MoreGamers
 * banner events, stores each banner's click URL and image, and sizes a UI texture to show the
 * image. A click opens the stored URL, but only once an image has been received.
 */
using UnityEngine;
using System;
using MG.Events;

public class MoreGamersListener : MonoBehaviour
{
    [SerializeField]
    private bool
        m_debug = false;

    [SerializeField]
    private UIEventTrigger 
        uiEventTrigger = null;

    [SerializeField]
    private UITexture 
        uiTexture = null;

    private	string 
        m_URLToOpen = null;
    private	Texture2D 
        m_bannerTexture = null;


	/// <summary>
	/// The first Awake sets this flag, and any later copy destroys its own GameObject.
	/// </summary>
	static private bool instanceCreated = false;
    void Awake()
    {
        if (instanceCreated)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        instanceCreated = true;

        m_URLToOpen = null;
        m_bannerTexture = null;

        // uiEventTrigger must be assigned in the inspector, or this line throws.
        uiEventTrigger.onClick.Add( new EventDelegate(ClickAds) );
    }

	void OnEnable()
	{
		MoreGamers.OnBannerReceived 	  += OnBannerReceivedHandler;
		MoreGamers.OnBannerFailedToLoad   += OnBannerFailedToLoadHandler;
	}

	void OnDisable()
	{
        MoreGamers.OnBannerReceived 	  -= OnBannerReceivedHandler;
        MoreGamers.OnBannerFailedToLoad   -= OnBannerFailedToLoadHandler;
	}

	public void ClickAds()
	{
        // Clicks do nothing until a banner with a non-null image has arrived.
        if( null == m_bannerTexture ) return;
		Application.OpenURL(m_URLToOpen);
	}

	void OnBannerReceivedHandler(System.Object sender, EventBannerArgs args)
	{
		if(m_debug == true)
			Debug.Log("Banner received: "+ args.ClickURL);

		m_URLToOpen 	= args.ClickURL;
		m_bannerTexture = args.Image;

        // A banner with a null image still replaces the URL but leaves the display unchanged, and
        // clicks stay off.
        if (null == m_bannerTexture) return;
        // The widget takes the image's pixel size, so a 320x50 texture gives a 320x50 widget.
        uiTexture.width = m_bannerTexture.width;
        uiTexture.height = m_bannerTexture.height;
        uiTexture.mainTexture = m_bannerTexture;

	}

	void OnBannerFailedToLoadHandler(System.Object sender, EventArgs args)
	{
		if(m_debug == true)
			Debug.Log("Banner failed to load");
	}
}
