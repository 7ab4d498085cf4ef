// Stand-in for the publisher SDK's RateUsService (TabTale): takes the rate-us popup's answer and keeps whether to ask again.
using UnityEngine;

namespace TabTale
{
    /// <summary>
    /// The answer is logged and saved in PlayerPrefs ("RateUsAskAgain", "RateUsLastResult"). Rating opens
    /// nothing (no store page is reached); it is only logged.
    /// </summary>
    public class RateUsService : IRateUsService
    {
        const string AskAgainKey = "RateUsAskAgain";
        const string LastResultKey = "RateUsLastResult";

        public bool AskAgain { get { return PlayerPrefs.GetInt(AskAgainKey, 1) == 1; } }

        /// <summary>The last answer, or null before any.</summary>
        public RateUsDialogResult? LastResult
        {
            get { return PlayerPrefs.HasKey(LastResultKey) ? (RateUsDialogResult?)PlayerPrefs.GetInt(LastResultKey) : null; }
        }

        /// <summary>The popup's answer (the popup's "ask me" mark is dontAskAgain): rating, or closing with
        /// dontAskAgain, ends the asking.</summary>
        public void DialogResultEvent(RateUsDialogResult result, bool dontAskAgain)
        {
            bool again = result != RateUsDialogResult.Rate && !dontAskAgain;
            Debug.Log("RateUsService: " + result + ", ask again: " + again + (result == RateUsDialogResult.Rate ? " (store page not opened: stand-in)" : ""));
            PlayerPrefs.SetInt(LastResultKey, (int)result);
            PlayerPrefs.SetInt(AskAgainKey, again ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
