/*
 * Moves a CharacterController each physics step from the Horizontal axis and Jump button. It keeps
 * the vertical velocity between steps so that gravity builds up over time, and it mirrors the
 * object's x scale so the object faces the way it is moving.
 */
using UnityEngine;

[RequireComponent (typeof(CharacterController))]
public class BasicMovement : MonoBehaviour
{
	private CharacterController _charController = null;
	public float xSpeed = 1.0f;
	public float jumpSpeed = 1.0f;
	public float gravity = 1.0f;
	
	private Vector3 _velocity = Vector3.zero;
	public Vector3 CurrentVelocity{ get { return _velocity; } }
	
	public bool IsInAir { get { return !_charController.isGrounded; } }
	
	public float XSpeed {
		get {
			return xSpeed;
		}
		set {
			xSpeed = value;
		}
	}

	public float JumpSpeed {
		get {
			return jumpSpeed;
		}
		set {
			jumpSpeed = value;
		}
	}

	public float Gravity {
		get {
			return gravity;
		}
		set {
			gravity = value;
		}
	}

	
	
	public void Awake()
	{
		_charController = GetComponent<CharacterController>();
	}
	
	public void FixedUpdate()
	{
		float xAxis = Input.GetAxis("Horizontal");
		_velocity.x = xAxis*xSpeed;
		
		// Jumping is allowed only when the controller was grounded after the previous Move.
		if( _charController.isGrounded && Input.GetButton("Jump") )
		{
			_velocity.y = jumpSpeed;
		}
		else
		{
			// Gravity adds up each step; with gravity 10 and deltaTime 0.02, y velocity drops by
			// 0.2 per step.
			_velocity.y = -gravity*Time.deltaTime + _velocity.y;
		}
		
		CollisionFlags flags;
		
		flags = _charController.Move(_velocity*Time.deltaTime);
		
		// Clearing vertical speed on a ceiling or floor hit stops it from building up while
		// movement is blocked.
		if( (flags & CollisionFlags.CollidedAbove) != 0 && _velocity.y>0 )
		{
			_velocity.y = 0;
		}
		else if ( (flags & CollisionFlags.CollidedBelow) != 0 && _velocity.y<0 )
		{
			_velocity.y = 0;
		}
		
		// Dividing each value by its absolute value gives its sign; if the signs differ, the
		// object is mirrored.
		if( _velocity.x != 0 &&  (
				_velocity.x/Mathf.Abs(_velocity.x) !=
				transform.localScale.x/Mathf.Abs(transform.localScale.x)
				)
			)
		{
			Vector3 scale;
			scale = transform.localScale;
			scale.x = scale.x * -1;
			transform.localScale = scale;
		}
	}
}
