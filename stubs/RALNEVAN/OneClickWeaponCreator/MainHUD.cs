// Stands in for the absent part of the sandbox package: the heads-up display with its timed messages.
using UnityEngine;
using UnityEngine.UI;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class MainHUD : MonoBehaviour
	{
		public static MainHUD Singleton = null;

		/// <summary>
		/// Where the message shows; the first Text under the HUD when unset.
		/// </summary>
		public Text basicMessageText;

		private string basicMessage = "";
		private float basicMessageEndTime;

		void Awake()
		{
			Singleton = this;
			if (!this.basicMessageText)
			{
				this.basicMessageText = this.GetComponentInChildren<Text>(true);
			}
		}

		void OnDestroy()
		{
			if (Singleton == this)
			{
				Singleton = null;
			}
		}

		void Update()
		{
			if (this.basicMessage != "" && Time.time >= this.basicMessageEndTime)
			{
				this.SetBasicMessage("");
			}
		}

		/// <summary>
		/// Shows the text for that many seconds, then clears it.
		/// </summary>
		public void ShowBasicMessage(string text, float seconds)
		{
			this.basicMessageEndTime = Time.time + seconds;
			this.SetBasicMessage(text);
		}

		public string GetBasicMessage()
		{
			return this.basicMessage;
		}

		private void SetBasicMessage(string text)
		{
			this.basicMessage = text;
			if (this.basicMessageText)
			{
				this.basicMessageText.text = text;
			}
		}
	}
}
