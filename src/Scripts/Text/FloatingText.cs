/*
 * SetText fills the animator's Text, then 0.4 seconds later Disable passes this popup to
 * GameManager and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour
{
	public Animator animator;

	public void SetText(string text)
	{
		animator.GetComponent<Text> ().text = text;
		Invoke ("Disable", 0.4F);
	}

	void Disable()
	{
		GameManager.instance.AddPopupTextScore (this);
		gameObject.SetActive (false);
	}
}
