/*
 * Calling Quit closes the running application. Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	void Quit()
	{
		Application.Quit ();
	}
}
