// A plain stand-in for NGUI's label, written from what src/ calls: it only holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
