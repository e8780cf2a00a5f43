using UnityEngine;

/// <summary>
/// Holds references to the screen group roots and has no behaviour of its own.
/// </summary>
public class TestEkrana : MonoBehaviour 
{

	public Transform ekrani2dHolder;//logoUlaz,logoPromenio, pocetni ekran i loader
	public Transform ekrani3dHolder;//main app-a
	public Transform fullEkraniHolder;//collection i stickers shop
	public Transform dijaloziHolder;//dijalozi

	
	// Use this for initialization
	void Start () {
	
	}
	

}
