/*
 * Logs when a pointer is released over this object; OnClickDown adds one to the stored AddNum
 * float.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Required when using Event data.
using UnityEngine.UI;
public class ExampleClass : MonoBehaviour, IPointerUpHandler
{
	public void OnPointerUp(PointerEventData eventData)
	{
		Debug.Log("The mouse click was released");
	}
	public void OnClickDown()
	{ 
		PlayerPrefs.SetFloat ("AddNum",PlayerPrefs.GetFloat("AddNum")+1);
	}  
}
