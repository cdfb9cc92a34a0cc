// Stand-in for EasyFontTextMesh, not the library: a component holding the text that it would draw.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text;
}
