using UnityEngine;

/// <summary>
/// Moves its object at speed along direction, from the last ResetSpeed on.
/// </summary>
public class MoveScript : MonoBehaviour {

	public float speed = 10.0f;
	public Vector2 direction = new Vector2(1, 0);

	Vector2 velocity;

	public void ResetSpeed()
	{
		velocity = direction * speed;
	}

	void Update()
	{
		transform.position += (Vector3)(velocity * Time.deltaTime);
	}
}
