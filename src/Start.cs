/*
 * Calling Example loads the scene named Scene through Application.LoadLevel.
 */
using UnityEngine;

public class Start : MonoBehaviour {

	void Example()
	{
		Application.LoadLevel ("Scene");
	}
}
