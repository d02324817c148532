/*
 * Converts a placed light spawner into a LightReal on the server, following the current lighting
 * quality; non-server clients mark the spawner spawned and destroy it after startedSetupMore.
 * Spawners flagged onlyFull or onlyMed are discarded under the other mode. Under Med, the medium
 * size's axes swap when chunk transforms turn the light sideways.
 */
using System;
using System.Collections;
using UnityEngine;

public class SpawnerLight : Spawner
{
	protected override void Awake()
	{
		base.Awake();
		this.spawnerType = "Light";
		if (!this.gc.serverPlayer)
		{
			this.spawned = true;
			base.StartCoroutine(this.WaitToDestroy());
		}
	}

	private IEnumerator WaitToDestroy()
	{
		while (!this.gc.loadLevel.startedSetupMore)
		{
			yield return null;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	public override void spawn(string lightRealName)
	{
		// Med drops onlyFull lights and Full drops onlyMed lights. Any other lighting type passes
		// this check but creates no light below.
		if ((this.gc.lightingType == "Med" && this.onlyFull) || (this.gc.lightingType == "Full" && this.onlyMed))
		{
			this.spawned = true;
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		Chunk chunk = base.transform.parent.GetComponent<Chunk>();
		if (chunk == null)
		{
			chunk = base.transform.parent.transform.parent.GetComponent<Chunk>();
		}
		Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y, -0.5f);
		// From the fixed N start, X reversal keeps N and Y reversal gives S, so only chunkRotate 1
		// turns the light sideways, to W or E. Example: a medium size of 4 by 2 in a chunk with
		// chunkRotate 1 becomes 2 by 4.
		if (this.gc.lightingType == "Med" && this.lightSizeMedX != 0 && this.lightSizeMedY != 0)
		{
			string lightDirection = "N";
			if (chunk.chunkDirX == "Reverse" && !this.skipRotations && lightDirection != null)
			{
				if (!(lightDirection == "N"))
				{
					if (!(lightDirection == "S"))
					{
						if (!(lightDirection == "E"))
						{
							if (lightDirection == "W")
							{
								lightDirection = "E";
							}
						}
						else
						{
							lightDirection = "W";
						}
					}
					else
					{
						lightDirection = "S";
					}
				}
				else
				{
					lightDirection = "N";
				}
			}
			if (chunk.chunkDirY == "Reverse" && !this.skipRotations && lightDirection != null)
			{
				if (!(lightDirection == "N"))
				{
					if (!(lightDirection == "S"))
					{
						if (!(lightDirection == "E"))
						{
							if (lightDirection == "W")
							{
								lightDirection = "W";
							}
						}
						else
						{
							lightDirection = "E";
						}
					}
					else
					{
						lightDirection = "N";
					}
				}
				else
				{
					lightDirection = "S";
				}
			}
			if (chunk.chunkRotate == 1 && !this.skipRotations && lightDirection != null)
			{
				if (!(lightDirection == "N"))
				{
					if (!(lightDirection == "S"))
					{
						if (!(lightDirection == "E"))
						{
							if (lightDirection == "W")
							{
								lightDirection = "S";
							}
						}
						else
						{
							lightDirection = "N";
						}
					}
					else
					{
						lightDirection = "E";
					}
				}
				else
				{
					lightDirection = "W";
				}
			}
			// The swap is written back into the spawner's own size fields before they are passed
			// on.
			if (lightDirection == "E" || lightDirection == "W")
			{
				int oldSizeX = this.lightSizeMedX;
				this.lightSizeMedX = this.lightSizeMedY;
				this.lightSizeMedY = oldSizeX;
			}
		}
		GameObject lightObject = null;
		// Lighting types other than Full and Med create no light object; the spawner is still
		// destroyed.
		if (this.gc.lightingType == "Full" || this.gc.lightingType == "Med")
		{
			lightObject = UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.lightReal2Prefab, position, Quaternion.Euler(0f, 0f, 0f));
			LightReal lightReal = lightObject.GetComponent<LightReal>();
			this.gc.spawnerMain.SetLightRealDetails(lightReal, lightObject, this.startingChunk, chunk, this.lightSize, this.lightSizeMedX, this.lightSizeMedY, lightRealName);
		}
		this.spawned = true;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public int lightSize;

	public int lightSizeMedX;

	public int lightSizeMedY;

	public bool onlyFull;

	public bool onlyMed;
}
