/*
 * Shows a score as text that rises and fades: Set colours it, puts a plus sign before positive
 * scores and schedules destruction after fLifetime, and Update then lifts it and lowers its alpha
 * each frame.
 */
using UnityEngine;

public class FlyingScoreText : MonoBehaviour {
	public Color cRed, cGreen;
	public float fFlySpeed = 1f;
	public float fLifetime;
	
	private float fAlphaChangeSpeed;

	public TextMesh textMesh;
	public TextMesh textMeshShadow;

	public void Set(int score) {
		// With fLifetime 2, alpha falls 0.5 per second, so full opacity reaches zero as the object
		// is destroyed.
		fAlphaChangeSpeed = 1f / fLifetime;
		Destroy(gameObject, fLifetime);

		if (score > 0) {
			textMesh.text = "+";
			textMesh.color = cGreen;
		} else {
			textMesh.color = cRed;
		}

		textMesh.text = textMesh.text + " " + score.ToString();
		textMeshShadow.text = textMesh.text;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * fFlySpeed * Time.deltaTime);

		Color c = textMesh.color;
		Color cS = textMeshShadow.color;
		c.a = Mathf.Clamp(c.a - fAlphaChangeSpeed * Time.deltaTime, 0, 1);
		textMesh.color = c;
		// The shadow copies the main text's alpha so both fade together.
		cS.a = textMesh.color.a;
		textMeshShadow.color = cS;
	}
}
