/*
 * Drives several enemy kinds from one component and picks the behaviour by the GameObject's name.
 * Three wisps start a looping firing coroutine in Start, and a "Spirit" starts an attack when a
 * Player-tagged collider stays inside its trigger. On every physics step FixedUpdate moves the
 * object by horizontalMove and verticalMove scaled by time, and movingLeft sets the x sign.
 * Platform triggers toggle movingLeft for every kind except the Red Wisp; its RedWisp coroutine
 * negates the speeds and toggles flipSprite instead, and FixedUpdate copies that flag into the
 * sprite. All attacks clone the eight direction prefabs at the object's current position and
 * rename each clone, and the attacking flag stops a new Spirit attack from starting until the
 * current one finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The string comparisons against gameObject.name in Start, FixedUpdate, OnTriggerEnter2D and
/// OnTriggerStay2D decide which parts of this component apply, so renaming an object in the scene
/// changes how it behaves.
/// </summary>
public class EnemyBehaviours : MonoBehaviour {

	/// <summary>
	/// Cached in Start and flipped by FixedUpdate and OnTriggerEnter2D; the Spirit cases fetch the
	/// renderer again with GetComponent rather than using this field.
	/// </summary>
	SpriteRenderer sprite;

	/// <summary>
	/// Guard for the Spirit attack: it is set in OnTriggerStay2D before Spirit starts and toggled
	/// back as the last step of whichever Spirit case ran, so stay events during the five-second
	/// attack are ignored.
	/// </summary>
	bool attacking;

	/// <summary>
	/// Holds only the most recent Instantiate result, just long enough to rename it; each spawn
	/// overwrites it.
	/// </summary>
	GameObject fireballName;

	Vector2 vector;

	/// <summary>
	/// Spirit's own position at the moment the player was detected; Spirit teleports back here
	/// halfway through the attack.
	/// </summary>
	Vector2 resetPosition;

	/// <summary>
	/// Player position copied when the attack starts; Spirit adds a 3-unit offset to this copy in
	/// place and teleports there, so the player's later movement during the attack is not followed.
	/// </summary>
	Vector2 playerPosition;

	int random;
	/// <summary>
	/// Random pick from 0 to 7 made by Spirit, selecting one of eight spots around the player.
	/// </summary>
	int spiritPosition;

	/// <summary>
	/// Speed in units per second along x; FixedUpdate negates it while movingLeft is true, and
	/// RedWisp flips its sign every cycle, so on a Red Wisp the inspector value changes at runtime.
	/// </summary>
	public float horizontalMove;

	/// <summary>
	/// Speed along y, applied with its sign as is; RedWisp negates it every cycle, while the other
	/// kinds keep a constant vertical drift.
	/// </summary>
	public float verticalMove;

	/// <summary>
	/// Prefabs cloned for the eight firing directions; every attack pattern below uses all eight,
	/// so each must be assigned in the inspector.
	/// </summary>
	public GameObject left;

	public GameObject right;

	public GameObject up;

	public GameObject down;

	public GameObject upLeft;

	public GameObject upRight;

	public GameObject downLeft;

	public GameObject downRight;

	/// <summary>
	/// Set by RedWisp each cycle and copied into sprite.flipX by FixedUpdate, for the Red Wisp
	/// only; other kinds ignore it.
	/// </summary>
	public bool flipSprite;

	/// <summary>
	/// Chooses the x sign in FixedUpdate; it starts true, so with a positive horizontalMove an
	/// object first moves toward negative x. Platform triggers toggle it.
	/// </summary>
	bool movingLeft = true;

	// Use this for initialization
	void Start () {
		// At most one branch matches because the names differ; an object with any other name, such
		// as the Spirit, starts no loop and only reacts to triggers. StartCoroutine runs the
		// chosen routine up to its first yield right here, before sprite is assigned below, and
		// none of the three routines reads sprite in that first stretch.
		if (this.gameObject.name == "Blue Wisp"){
			StartCoroutine("BlueWisp");
		}
		if (this.gameObject.name == "Red Wisp"){
			StartCoroutine("RedWisp");
		}
		if (this.gameObject.name == "Gray Wisp"){
			StartCoroutine("GrayWisp");
		}
		sprite = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Runs on the physics step, where Time.deltaTime returns the fixed timestep, so each call
	/// moves the object by speed times that step. Example: with horizontalMove 2, verticalMove 0
	/// and a 0.02 s step, a left-moving object shifts by (-0.04, 0) per call. Translate with plain
	/// numbers moves along the object's local axes.
	/// </summary>
	void FixedUpdate(){
		if (movingLeft) {
			this.gameObject.transform.Translate (-horizontalMove * Time.deltaTime, verticalMove * Time.deltaTime, 0);
		} else {
			this.gameObject.transform.Translate (horizontalMove * Time.deltaTime, verticalMove * Time.deltaTime, 0);
		}


		// For the Red Wisp, the sprite facing is rewritten from flipSprite on every step; the two
		// ifs together simply copy the flag, which is why OnTriggerEnter2D leaves this object's
		// flipX alone.
		if (flipSprite && this.gameObject.name == "Red Wisp") {
			sprite.flipX = true;
		}
		if (!flipSprite && this.gameObject.name == "Red Wisp") {
			sprite.flipX = false;
		}
	}

	/// <summary>
	/// For every object except the Red Wisp, the Spirit included, a Platform-tagged trigger
	/// reverses the x direction and mirrors the sprite together, keeping facing and motion matched.
	/// Each entry toggles, so two platform contacts in a row restore the original direction. The
	/// Red Wisp is excluded because RedWisp steers it by negating horizontalMove, and FixedUpdate
	/// would overwrite a flipX change anyway.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Platform" && this.gameObject.name != "Red Wisp") {
			movingLeft = !movingLeft;
			sprite.flipX = !sprite.flipX;
		}
	}

	//this is the Spirit code
	void OnTriggerStay2D(Collider2D col) {
		// Unity calls this on every physics step while a collider stays inside, so the attacking
		// check is what stops a new Spirit coroutine from starting on each step. The toggle sets
		// attacking to true, because it is false whenever this branch runs.
		if (this.gameObject.name == "Spirit" && col.gameObject.tag == "Player" && !attacking) {
			attacking = !attacking;
			// Both positions are captured before the coroutine starts, because Spirit moves the
			// object away and later needs the original spot to return to.
			playerPosition = col.gameObject.transform.position;
			resetPosition = this.gameObject.transform.position;
			// The coroutine is started by its name as a string, so renaming the Spirit method
			// would make this call fail at runtime rather than at compile time.
			StartCoroutine("Spirit");
		}
	}
	//displays above and around the player and shoots projectiles in all directions then warps back to original position
	IEnumerator Spirit(){
		// Random.Range with int arguments excludes the upper bound, so the result is 0 to 7 and
		// every value has a matching block below, each ending by clearing attacking. The blocks
		// differ only in the offset and the sprite facing: 0 left, 1 up-left, 2 up, 3 up-right, 4
		// right, 5 down-right, 6 down, 7 down-left of the player.
		spiritPosition = Random.Range(0,8);
		// Three units to the player's left. Assigning the Vector2 to transform.position converts
		// it to a Vector3 with z set to 0. Example: a player seen at (10, 2) gives a teleport to
		// (7, 2).
		if (spiritPosition == 0) {
			playerPosition.x = playerPosition.x - 3f;
			gameObject.transform.position = playerPosition;
			// A two-second pause at the new spot before the first ring, then eight clones, one per
			// direction prefab, all at the current position with no rotation.
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			// Each clone is renamed from Unity's default name, which ends in (Clone), to a fixed
			// label for its direction.
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			// After another two seconds the Spirit warps back to where it was detected and fires a
			// second, identical ring from there.
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			// A final one-second wait, then attacking is toggled back to false, so a whole attack
			// lasts five seconds and the next one can start only after that.
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Up and to the left: a player at (10, 2) gives (7, 5).
		if (spiritPosition == 1) {
			playerPosition.x = playerPosition.x - 3f;
			playerPosition.y = playerPosition.y + 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Directly above: a player at (10, 2) gives (10, 5).
		if (spiritPosition == 2) {
			playerPosition.y = playerPosition.y + 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Cases 3 to 6 set flipX to true before the teleport and back to false on the return. Here
		// the spot is up and to the right: a player at (10, 2) gives (13, 5).
		if (spiritPosition == 3) {
			this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
			playerPosition.x = playerPosition.x + 3f;
			playerPosition.y = playerPosition.y + 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			// flipX is reset once the Spirit is home, before the second ring fires.
			this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Directly right: a player at (10, 2) gives (13, 2).
		if (spiritPosition == 4) {
			this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
			playerPosition.x = playerPosition.x + 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Down and to the right: a player at (10, 2) gives (13, -1).
		if (spiritPosition == 5) {
			this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
			playerPosition.x = playerPosition.x + 3f;
			playerPosition.y = playerPosition.y - 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Directly below, with the sprite flipped as well: a player at (10, 2) gives (10, -1).
		if (spiritPosition == 6) {
			this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
			playerPosition.y = playerPosition.y - 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
		// Down and to the left, with no flip: a player at (10, 2) gives (7, -1).
		if (spiritPosition == 7) {
			playerPosition.x = playerPosition.x - 3f;
			playerPosition.y = playerPosition.y - 3f;
			gameObject.transform.position = playerPosition;
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			gameObject.transform.position = resetPosition;
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (1f);
			attacking = !attacking;
		}
	}

	/// <summary>
	/// The Blue Wisp loop fires four straight shots, waits two seconds, fires four diagonal shots
	/// and waits two more, so it alternates a plus and an x pattern in four-second cycles. The
	/// counter caps the loop at 10000 cycles, about 40000 seconds of game time; after that the
	/// routine waits 1000 seconds and ends.
	/// </summary>
	IEnumerator BlueWisp(){
		int i = 0;
		while (i < 10000) {
			// Shots spawn at the wisp's current position, so the pattern follows it as FixedUpdate
			// moves it.
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			// The second half fires only the diagonals, so the straight and diagonal rings come
			// two seconds apart rather than together.
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (2f);
			i++;
		}
		// Reached only after the loop cap; once this wait finishes the routine ends and the wisp
		// stops firing.
		yield return new WaitForSeconds (1000f);
	}

	/// <summary>
	/// The Gray Wisp loop fires one opposite pair every 0.7 seconds: horizontal, then the
	/// up-left/down-right diagonal, then vertical, then the up-right/down-left diagonal. The pairs
	/// sweep around in four steps, so a full cycle takes 2.8 seconds, and the 10000-cycle cap comes
	/// after about 28000 seconds.
	/// </summary>
	IEnumerator GrayWisp(){
		int i = 0;
		while (i < 10000) {
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			// Each wait separates one pair from the next, so only two shots spawn at any one
			// moment.
			yield return new WaitForSeconds (0.7f);
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			yield return new WaitForSeconds (0.7f);
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			yield return new WaitForSeconds (0.7f);
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			yield return new WaitForSeconds (0.7f);
			i++;
		}
		// Runs only after the cap; the routine ends when this wait is over.
		yield return new WaitForSeconds (1000f);
	}

	/// <summary>
	/// The Red Wisp loop runs in four-second cycles. At the top of each cycle it toggles
	/// flipSprite, negates horizontalMove and fires five shots on the left side; two seconds later
	/// it fires five on the right side and negates verticalMove. Trace with horizontalMove h &gt;
	/// 0: at 0 s the speed becomes -h while movingLeft stays true, so FixedUpdate moves by +h and
	/// flipX becomes true; at 4 s the speed is h again, it moves by -h, and flipX is false.
	/// </summary>
	IEnumerator RedWisp(){
		int i = 0;
		while (i < 10000) {
			// Toggled together with the speed, so the facing that FixedUpdate sets changes at the
			// same moment as the x direction.
			flipSprite = !flipSprite;
			horizontalMove = -horizontalMove;
			// The first half fires left, up, down, up-left and down-left; the second half fires
			// up, down, right, up-right and down-right, so up and down are fired twice per cycle.
			fireballName = Instantiate (left, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Left";
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (upLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Left";
			fireballName = Instantiate (downLeft, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Left";
			yield return new WaitForSeconds (2f);
			fireballName = Instantiate (up, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up";
			fireballName = Instantiate (down, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down";
			fireballName = Instantiate (right, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Right";
			fireballName = Instantiate (upRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Up Right";
			fireballName = Instantiate (downRight, this.transform.position, Quaternion.identity);
			fireballName.gameObject.name = "Fireball Down Right";
			// The vertical direction flips halfway through the cycle, so y reverses at 2, 6, 10 s
			// while x reverses at 0, 4, 8 s, giving a zig-zag path.
			verticalMove = -verticalMove;
			yield return new WaitForSeconds (2f);
			i++;
		}
		// Runs only after 10000 cycles; when this wait is over the routine ends and the speeds
		// keep the last signs they were given.
		yield return new WaitForSeconds (40f);
	}
}
