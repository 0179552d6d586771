/*
 * Counts a credit reward up on screen, then fades it out. Amount resets the text's tilt and alpha
 * and sets the target, and Update adds a step each frame until it reaches the target. On reaching
 * it, Update adds or reuses alphaFade once and plays a final sound.
 */
using UnityEngine;

[System.Serializable]
public class gainAdCredits : MonoBehaviour
{
	public TextMesh teksti;
	public int animatedNumbers;
	public int amount = 3000;
	public int speed = 25;
	
	private bool lisatty;
	
	public Renderer rendi;
    
	public void Start()
	{
		if (!teksti)
			teksti = ((TextMesh)(gameObject.GetComponent(typeof(TextMesh))));
        if (!rendi)
            rendi = ((Renderer)(gameObject.GetComponent(typeof(Renderer))));
		teksti.text = " ";
		// Integer Range leaves out its upper bound, so the tilt is between -5 and 4 degrees.
		int ang = UnityEngine.Random.Range(-5, 5);
		Vector3 angles = transform.eulerAngles;
		angles.z = ang;
		transform.eulerAngles = angles;
	}
	
	public void Amount(int lisays)
	{
		Reset();
		amount = lisays;
	}
	
	public void Update()
	{
		// An amount of zero, set by Reset, leaves the counter idle until Amount supplies a new
		// value.
		if (amount <= 0)
			return;
		if (animatedNumbers < amount)
			{
				// The step is amount divided by speed, with a minimum of 1: an amount of 3000 at
				// speed 25 adds 120 per frame and reaches the total in 25 frames.
				animatedNumbers += Mathf.Max(amount / speed, 1);
				if (gameObject.GetComponent<AudioSource>())
					gameObject.GetComponent<AudioSource>().Play();
			}
			else
			{
				animatedNumbers = amount;
				// lisatty makes the fade and the final sound happen once per count, until Reset
				// clears it.
				if (!lisatty)
				{
					if (!gameObject.GetComponent<alphaFade>())
						gameObject.AddComponent(typeof(alphaFade));
					lisatty = true;
					if (gameObject.GetComponent<AudioSource>())
						gameObject.GetComponent<AudioSource>().Play();
				}
			}
		teksti.text = "+" + animatedNumbers + " CREDITS";
	}
	
	public void Reset()
	{
		int ang = UnityEngine.Random.Range(-8, 8);
		Vector3 angles = transform.eulerAngles;
		angles.z = ang;
		transform.eulerAngles = angles;
		// Alpha starts above 1, so the text stays fully opaque for a short while as it fades.
		float alpha = 1.1F;
		Color color = rendi.material.color;
		color.a = alpha;
		rendi.material.color = color;
		// An alphaFade left from an earlier reward has its Start called again, restarting it.
		if (gameObject.GetComponent<alphaFade>())
			gameObject.GetComponent<alphaFade>().Start();
		amount = 0;
		animatedNumbers = 0;
		lisatty = false;
	}
}
