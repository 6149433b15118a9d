/*
 * Each frame, keeps a shadow flat on the ground just above y = 0 near its parent ball, placing it
 * according to Setting.currentArena.
 */
using UnityEngine;

public class BallShadow : MonoBehaviour
{

	Transform thisTransform;
	Transform ball;
	Renderer thisRenderer;

	// Use this for initialization
	void Start () 
	{
		// The parent is taken as the ball, so the shadow must be a direct child of it.
		ball = transform.parent.transform;

		thisTransform = transform;
		thisRenderer = renderer;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Setting.currentArena == 2 || Setting.currentArena == 3)
		{
			thisTransform.position = new Vector3(ball.position.x,0.01f, ball.position.z);
			thisTransform.eulerAngles = new Vector3(0,0,0);
			// In arenas 2 and 3 the shadow sits straight under the ball, grows and fades with
			// height; at height 0.5 the scale is 0.68 and the alpha 0.3.
			thisTransform.localScale = new Vector3(ball.position.y * 1.3f + 0.03f, ball.position.y * 1.3f + 0.03f, ball.position.y *1.3f + 0.03f);
			thisRenderer.material.color = new Color(thisRenderer.material.color.r,thisRenderer.material.color.g,thisRenderer.material.color.b,0.8f - ball.position.y);
		}
		else if(Setting.currentArena == 1)
		{
			// Here and below, the shadow is offset diagonally by the ball's height; in arena 1,
			// height 0.4 moves it 0.4 toward -x and +z.
			thisTransform.position = new Vector3(ball.position.x - ball.position.y,0.01f, ball.position.z + ball.position.y);
			thisTransform.eulerAngles = new Vector3(0,0,0);
		}
		else
		{
			thisTransform.position = new Vector3(ball.position.x + ball.position.y - 0.1f, 0.01f, ball.position.z - ball.position.y);
			thisTransform.eulerAngles = new Vector3(0,0,0);
		}
	}
}
