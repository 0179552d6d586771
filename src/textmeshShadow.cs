/*
 * Copies the text of referText into this object's TextMesh at start and on every frame, so both
 * show the same string.
 */
using UnityEngine;

[System.Serializable]
public class textmeshShadow : MonoBehaviour
{
    public TextMesh teksti;
    public TextMesh referText;
	
	public void Start()
	{
	    teksti = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
        teksti.text = referText.text;
	}

	public void Update()
	{
	    teksti.text = referText.text;
	}
}
