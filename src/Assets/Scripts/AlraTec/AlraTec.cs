/*
 * Wraps the NativeBridge ad checks for the start and exit popups, and plays a sequence of status
 * texts. SetStatus starts a coroutine on a new hidden GameObject, which raises ChangeStatus for
 * each text, one every STATUS_PERIOD seconds, then EndShowStatus.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AlraTec
{
	public static class AlraTec
	{
		const float STATUS_PERIOD = 1f;

		public static string DebugConsole = string.Empty;
		public static ILogger amLogger = Debug.unityLogger;

		public static event Action<string, float> ChangeStatus;
		public static event Action EndShowStatus;

		static GameObject statusRunner;

		//стартовый попап SDK показывается, пока реклама не отключена
		public static bool isShowStartPopup ()
		{
			return !NativeBridge.IsAdDisabled ();
		}

		//по очереди показывает статусы, затем EndShowStatus (если не по кругу)
		public static void SetStatus (string[] texts, bool loop)
		{
			// Destroying the previous runner stops its coroutine, so only one sequence runs and
			// the replaced one never raises EndShowStatus.
			if (statusRunner != null) {
				UnityEngine.Object.Destroy (statusRunner);
			}
			statusRunner = new GameObject ("AlraTecStatus");
			statusRunner.AddComponent<StatusRunner> ().StartCoroutine (ShowStatuses (texts, loop));
		}

		static IEnumerator ShowStatuses (string[] texts, bool loop)
		{
			do {
				foreach (string text in texts) {
					if (ChangeStatus != null) {
						ChangeStatus (text, STATUS_PERIOD);
					}
					yield return new WaitForSeconds (STATUS_PERIOD);
				}
			} while (loop);

			if (EndShowStatus != null) {
				EndShowStatus ();
			}
			// The runner removes itself once the sequence ends.
			UnityEngine.Object.Destroy (statusRunner);
		}

		//показывает межстраничную рекламу при выходе, если она есть; true - если показал
		public static bool isShowExitPopup ()
		{
			if (NativeBridge.IsAdDisabled () || !NativeBridge.IsInterstitialLoaded ()) {
				return false;
			}

			NativeBridge.ShowInterstitialOnExit ();
			return true;
		}

		class StatusRunner : MonoBehaviour
		{
		}
	}
}
