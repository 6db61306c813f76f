/*
 * Watches one mouse or touch press and, on release, reports a swipe direction for that single
 * frame, read through the static Instance set in Start.
 */
using UnityEngine;

/// <summary>
/// Swipe direction.
/// </summary>
public enum SwipeDirection {
	None = 0,
	Left = 1,
	Right = 2,
	Up = 4,
	Down = 8
}

public class SwipeManager : MonoBehaviour {

	private Vector3 touchPosition;
	private static SwipeManager instance;

	public float swipeResistanceX = 100f;
	public float swipeResistanceY = 50f;

	public static SwipeManager Instance {
		get {
			return instance;
		}
	}

	public SwipeDirection Direction {
		get;
		set;
	}

	private void Start() {
		instance = this;
	}

	private void Update() {
			// Cleared every frame, so IsSwiping is true only in the frame the button is released.
			Direction = SwipeDirection.None;

			if (Input.GetMouseButtonDown (0)) {
				touchPosition = Input.mousePosition;
			}

			if (Input.GetMouseButtonUp (0)) {
				// Start minus end: a pointer moving right gives negative x and is reported as
				// Right.
				Vector2 deltaSwipe = touchPosition - Input.mousePosition;

				// Only motion beyond swipeResistanceX (100 by default) or swipeResistanceY (50)
				// counts, and both axes can combine, e.g. Right|Up.
				if (Mathf.Abs (deltaSwipe.x) > swipeResistanceX) {
					Direction |= (deltaSwipe.x < 0) ? SwipeDirection.Right : SwipeDirection.Left;
				}

				if (Mathf.Abs (deltaSwipe.y) > swipeResistanceY) {
					Direction |= (deltaSwipe.y < 0) ? SwipeDirection.Up : SwipeDirection.Down;
				}
			}
	}
	public bool IsSwiping(SwipeDirection dir) {
		return (Direction & dir) == dir;
	}
}
