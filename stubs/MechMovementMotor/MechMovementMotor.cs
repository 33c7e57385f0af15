// Stand-in for the Unity sample script MechMovementMotor (from the AngryBots demo, not shipped with the game's
// code): walks its object along movementDirection at walkingSpeed and turns it towards facingDirection (or the
// walking direction) at turningSpeed degrees a second. EnemyArea_TimeAttack raises both speeds per level.
using UnityEngine;

public class MechMovementMotor : MonoBehaviour {
	public float walkingSpeed = 3.0f;
	public float turningSpeed = 100.0f;
	public Vector3 movementDirection;
	public Vector3 facingDirection;

	void FixedUpdate()
	{
		movementDirection.y = 0;
		if (movementDirection != Vector3.zero)
			transform.position += movementDirection.normalized * walkingSpeed * Time.deltaTime;

		Vector3 faceDir = facingDirection;
		if (faceDir == Vector3.zero)
			faceDir = movementDirection;
		faceDir.y = 0;
		if (faceDir != Vector3.zero)
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(faceDir), turningSpeed * Time.deltaTime);
	}
}
