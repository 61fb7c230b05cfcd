/*
 * Provides a static Request entry point callable without any component instance.
 */
using UnityEngine;
using UnityEngine.UI;


public  class iOSReviewRequest : MonoBehaviour{

	public static void Request()
	{
	}

}
