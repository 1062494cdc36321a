// Stand-in for the MoreGamers ad SDK: no ad server is asked; the caller raises the events in its place.
using System;
using MG.Events;
using UnityEngine;

namespace MG.Events {
	public class EventBannerArgs : EventArgs {
		public string ClickURL;
		public Texture2D Image;
	}
}

public static class MoreGamers {
	public static event EventHandler<EventBannerArgs> OnBannerReceived;
	public static event EventHandler OnBannerFailedToLoad;

	public static void ReceiveBanner (string clickURL, Texture2D image) {
		OnBannerReceived?.Invoke (null, new EventBannerArgs { ClickURL = clickURL, Image = image });
	}

	public static void FailBanner () {
		OnBannerFailedToLoad?.Invoke (null, EventArgs.Empty);
	}
}
