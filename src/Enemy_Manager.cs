/*
 * Keeps the enemy's state text and publishes the latest woken instance statically.
 */
using UnityEngine;

public class Enemy_Manager : MonoBehaviour
{
	public static Enemy_Manager Instance;
	public string CurrentState;

	void Awake()
	{
		Instance = this;
	}
}
