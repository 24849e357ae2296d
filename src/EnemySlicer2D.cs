using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the pointer in the play scene. A short tap on an enemy is a gun shot, a tap elsewhere a
/// teleport; a swipe teleports to its end and slices the enemies it crossed, or, crossing none,
/// kills the enemies within sword reach of where the hero lands.
/// </summary>
public class EnemySlicer2D : MonoBehaviour
{
	[SerializeField]
	private PlayerObjectHandler player;

	[SerializeField]
	private PlayScreen playScreen;

	[SerializeField]
	private Camera cam;

	[SerializeField]
	private float swordReach = 250f;

	[SerializeField]
	private float swipeMinLength = 40f;

	[SerializeField]
	private float tapMaxTime = 0.5f;

	private Vector3 startPos;
	private float startTime;
	private bool isTracking;

	void Update ()
	{
		GameState currentState = GameState.Instance;
		if (currentState.IsGamePause || currentState.IsCurrentResulScreenShown || playScreen.isSPAnimPlaying || playScreen.IsSuperPowerRunning) {
			isTracking = false;
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			isTracking = true;
			startPos = cam.ScreenToWorldPoint (Input.mousePosition);
			startTime = Time.realtimeSinceStartup;
		} else if (Input.GetMouseButtonUp (0) && isTracking) {
			isTracking = false;
			Vector3 endPos = cam.ScreenToWorldPoint (Input.mousePosition);
			endPos.z = 0;
			if (Vector3.Distance (startPos, endPos) >= swipeMinLength) {
				OnSwipe (startPos, endPos);
			} else if (Time.realtimeSinceStartup - startTime <= tapMaxTime) {
				OnTap (endPos);
			}
		}
	}

	private void OnTap (Vector3 point)
	{
		foreach (Collider2D hit in Physics2D.OverlapPointAll (point)) {
			EnemyObjectHandler enemy = LivingEnemy (hit);
			if (enemy == null) {
				continue;
			}
			Constants.PlayerAnimEnum anim = Constants.PlayerAnimEnum.AirDownShot;
			if (player.IsPlayerGrounded) {
				anim = hit.tag == Constants.ENEMY_HEAD_TAG ? Constants.PlayerAnimEnum.GunHeadShot
					: hit.tag == Constants.ENEMY_BODY_TAG ? Constants.PlayerAnimEnum.GunBodyShot : Constants.PlayerAnimEnum.GunLegShot;
			}
			player.PlayAttacKAnim (anim, enemy.gameObject);
			enemy.PlayDieAnimation (hit.tag, false, enemy.gameObject);
			return;
		}
		player.PlayNewPurakTeleportAnim (point);
	}

	private void OnSwipe (Vector3 start, Vector3 end)
	{
		List<RaycastHit2D> hits = new List<RaycastHit2D> ();
		List<EnemyObjectHandler> enemies = new List<EnemyObjectHandler> ();
		foreach (RaycastHit2D hit in Physics2D.LinecastAll (start, end)) {
			EnemyObjectHandler enemy = LivingEnemy (hit.collider);
			if (enemy != null && !enemies.Contains (enemy)) {
				enemies.Add (enemy);
				hits.Add (hit);
			}
		}
		if (hits.Count > 0) {
			player.PlayNewPurakTeleportAnim (end, hits, start.x, this);
		} else {
			player.PlayFastTeleportAnim (end, this);
		}
	}

	/// <summary>
	/// The enemy an enemy collider belongs to, or null when it is no enemy part or already dying.
	/// </summary>
	private EnemyObjectHandler LivingEnemy (Collider2D hit)
	{
		if (hit == null || (hit.tag != Constants.ENEMY_HEAD_TAG && hit.tag != Constants.ENEMY_BODY_TAG && hit.tag != Constants.ENEMY_LEG_TAG)) {
			return null;
		}
		EnemyObjectHandler enemy = hit.GetComponentInParent<EnemyObjectHandler> ();
		return (enemy != null && !enemy.IsDying) ? enemy : null;
	}

	public void KillAllEnemiedByTeleport (List<RaycastHit2D> hits)
	{
		int kills = 0;
		foreach (RaycastHit2D hit in hits) {
			EnemyObjectHandler enemy = LivingEnemy (hit.collider);
			if (enemy != null && enemy.PlayDieAnimation (hit.collider.tag, true, enemy.gameObject)) {
				kills++;
			}
		}
		ShowCombo (kills);
	}

	public void KillAllEnemyNearPlayer ()
	{
		int kills = 0;
		foreach (EnemyObjectHandler enemy in playScreen.RunningObjParent.GetComponentsInChildren<EnemyObjectHandler> ()) {
			if (Vector3.Distance (enemy.transform.position, player.transform.position) <= swordReach
				&& enemy.PlayDieAnimation (Constants.ENEMY_BODY_TAG, true, enemy.gameObject)) {
				kills++;
			}
		}
		ShowCombo (kills);
	}

	private void ShowCombo (int kills)
	{
		if (kills >= 2) {
			GameState.Instance.CurrentComboCount = kills;
			Utils.CreateGameObject (Constants.COMBO_PREFAB_PATH, playScreen.ComboObjParent, Vector3.zero);
		}
	}
}
