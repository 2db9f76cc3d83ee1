using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A denizen wandering the iso map. It idles on its tile for a while, then walks to a
/// neighbouring free tile (fliers use the flight map) taking tileMovementTime seconds a tile.
/// </summary>
public class Denizen : MonoBehaviour
{
	private const float MIN_IDLE_TIME = 1f;
	private const float MAX_IDLE_TIME = 4f;

	public mDenizen denizenModel;

	private float idleTimeLeft;
	private float moveTime;
	private Vector2 moveFrom;
	private Vector2 moveTo;

	/// <summary>
	/// Picks what the denizen does next: from moving it goes idle for a random time, from idle it
	/// sets off to a random free neighbouring tile, or stays idle when none is free.
	/// </summary>
	public void SelectState()
	{
		if (denizenModel.state == DenizenState.Moving)
		{
			denizenModel.state = DenizenState.Idle;
			idleTimeLeft = Random.Range(MIN_IDLE_TIME, MAX_IDLE_TIME);
			return;
		}

		Coordinates next = PickNeighbourTile();
		if (next == null)
		{
			idleTimeLeft = Random.Range(MIN_IDLE_TIME, MAX_IDLE_TIME);
			return;
		}

		IsoMap isoMap = Singleton<cIso>.Instance.isoLib.theIsoView.theIsoMap;
		denizenModel.goalTile = next;
		denizenModel.path = new List<Coordinates>() { next };
		moveFrom = isoMap.getTileAt(denizenModel.currentTile.x, denizenModel.currentTile.y).position;
		moveTo = isoMap.getTileAt(next.x, next.y).position;
		moveTime = 0f;
		denizenModel.state = DenizenState.Moving;
	}

	private Coordinates PickNeighbourTile()
	{
		cDenizenMap denizenMap = Singleton<cDenizenMap>.Instance;
		int x = denizenModel.currentTile.x;
		int y = denizenModel.currentTile.y;
		int[,] steps = new int[,] { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };

		List<Coordinates> free = new List<Coordinates>();
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			int nx = x + steps[i, 0];
			int ny = y + steps[i, 1];
			if (nx < 0 || ny < 0 || nx >= denizenMap.columns || ny >= denizenMap.rows)
			{
				continue;
			}
			int tile = denizenModel.hasFlight ? denizenMap.GetFlightMapTile(nx, ny) : denizenMap.GetGroundMapTile(nx, ny);
			if (tile == 1)
			{
				free.Add(new Coordinates(nx, ny));
			}
		}
		return free.Count == 0 ? null : free[Random.Range(0, free.Count)];
	}

	private void Update()
	{
		if (denizenModel == null)
		{
			return;
		}

		if (denizenModel.state == DenizenState.Idle)
		{
			idleTimeLeft -= Time.deltaTime;
			if (idleTimeLeft <= 0f)
			{
				SelectState();
			}
			return;
		}

		moveTime += Time.deltaTime;
		float t = Mathf.Clamp01(moveTime / denizenModel.tileMovementTime);
		Vector2 position = Vector2.Lerp(moveFrom, moveTo, t);
		denizenModel.sprite.position = position;
		denizenModel.sprite.setY(position.y + denizenModel.heightOffset);
		if (t >= 1f)
		{
			denizenModel.currentTile = denizenModel.goalTile;
			denizenModel.path = null;
			SelectState();
		}
	}
}
