// Stand-in for TelbetorPromo (the publisher's promo and consent service): keeps the consent country
// flag and the opt-in, the promo square's fetch and show, and the consent window, whose answer comes
// from the host.
using System;
using UnityEngine;

public static class TelbetorPromo
{
	public static Action<bool> OnGdprConsentChanged;
	public static Action<bool> OnAudioMuteSwitch;

	// Host side (--consent-country): whether the player's country asks for consent.
	public static bool countryGdpr;

	private static bool gdprOptin;
	private static bool gdprWindowOpen;
	private static bool squareFetched;
	private static bool squareShown;

	public static void RequestTelbetorPromo()
	{
		Debug.Log("TelbetorPromo::RequestTelbetorPromo");
	}

	public static bool IsTelbetorCountryGdpr()
	{
		return countryGdpr;
	}

	public static bool IsTelbetorGdprOptin()
	{
		return gdprOptin;
	}

	public static void FetchTelbetorSquare()
	{
		Debug.Log("TelbetorPromo::FetchTelbetorSquare");
		squareFetched = true;
	}

	public static void ShowTelbetorSquare(float width, float height)
	{
		if (!squareFetched)
		{
			Debug.Log("TelbetorPromo::ShowTelbetorSquare nothing fetched");
			return;
		}
		Debug.Log("TelbetorPromo::ShowTelbetorSquare " + width + " x " + height);
		squareShown = true;
	}

	public static void RemoveTelbetorSquare()
	{
		if (!squareShown)
			return;
		Debug.Log("TelbetorPromo::RemoveTelbetorSquare");
		squareShown = false;
	}

	public static void OpenTelbetorGdprWindow()
	{
		Debug.Log("TelbetorPromo::OpenTelbetorGdprWindow");
		gdprWindowOpen = true;
	}

	// Host side: the player answers the open consent window.
	public static void AnswerGdprWindow(bool optin)
	{
		if (!gdprWindowOpen)
		{
			Debug.Log("TelbetorPromo::AnswerGdprWindow no window open");
			return;
		}
		Debug.Log("TelbetorPromo::AnswerGdprWindow optin " + optin);
		gdprWindowOpen = false;
		gdprOptin = optin;
		if (OnGdprConsentChanged != null)
			OnGdprConsentChanged(optin);
	}
}
