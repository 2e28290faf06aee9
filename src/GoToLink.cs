using UnityEngine;

public class GoToLink : MonoBehaviour {
	public string linkToGo;
	public GameObject promotedGame;
	void Start () {
	
	}


	/// <summary>
	/// Opens whatever linkToGo holds; an empty value is passed on as is.
	/// </summary>
	public void goToLink(){
		Application.OpenURL (linkToGo);

	}
	public void setInactive(){
		promotedGame.SetActive (false);
	}
}
