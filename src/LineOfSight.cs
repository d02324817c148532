/*
 * Builds a list of agents the parent agent can see through a trigger circle. While another agent
 * stays inside the trigger and is not yet listed, the code checks that it lies within half the
 * agent's LOSCone angle of this object's right axis. It then casts along that direction up to the
 * circle radius and adds every agent hit closer than the nearest wall. Entries are only ever
 * added.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineOfSight : MonoBehaviour
{
	public List<GameObject> LOSList = new List<GameObject>();
	public Agent agent;
	private CircleCollider2D col;

	public LayerMask myLayerMask;
	
	void Start()
	{
		agent = transform.parent.GetComponent<Agent>();
		col = GetComponent<CircleCollider2D>();
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.CompareTag("Agent"))
		{
			if (other.name != "Playerr")
			{
				if (!LOSList.Contains(other.gameObject))
				{
					Vector2 distance = other.transform.position - transform.position;
					if (Vector2.Angle(distance, transform.right) < agent.LOSCone * .5f)
					{
						RaycastHit2D[] hits;
						hits = Physics2D.RaycastAll(transform.position, distance.normalized, col.radius, myLayerMask);
						// Distances use collider transform centres, not hit points; with no wall
						// hit, the large starting value lets every agent hit count.
						float closestWall = 1000000;
						for (int i = 0; i < hits.Length; i++)
						{
							RaycastHit2D hit = hits[i];
							if (hit.collider.CompareTag("Wall"))
							{
								if (Vector2.Distance(transform.position, hit.collider.transform.position) < closestWall)
								{
									closestWall = Vector2.Distance(transform.position, hit.collider.transform.position);
								}
							}
						}
						for(int i = 0; i < hits.Length; i++)
						{
							RaycastHit2D hit = hits[i];
							if (hit.collider.CompareTag("Agent"))
							{
								if (Vector2.Distance(transform.position, hit.collider.transform.position) < closestWall)
								{
									Debug.Log(hit.collider.name);
									if (!LOSList.Contains(hit.collider.gameObject))
									{
										LOSList.Add(hit.collider.gameObject);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	void Update()
	{
	}
}
