/*
 * A sequencer event that, when fired, creates spawnPrefab at spawnTransform's position and
 * rotation, or at the world origin with no rotation when no transform is set.
 */
using UnityEngine;
namespace WellFired
{
	#region spawnPrefab
	[USequencerFriendlyName("Spawn Prefab")]
	[USequencerEvent("Spawn/Spawn Prefab")]
	[USequencerEventHideDuration]
	public class USSpawnPrefabEvent : USEventBase
	{
		public GameObject spawnPrefab;
		public Transform spawnTransform;
		
		public override void FireEvent()
		{
			// Without a prefab the event only logs a message and returns.
			if ( !spawnPrefab )
			{
				Debug.Log("Attempting to spawn a prefab, but you haven't given a prefab to the event from USSpawnPrefabEvent::FireEvent");
				return;
			}
			
			if ( spawnTransform )
				GameObject.Instantiate(spawnPrefab, spawnTransform.position, spawnTransform.rotation);
			else
				GameObject.Instantiate(spawnPrefab, Vector3.zero, Quaternion.identity);
		}

		public override void ProcessEvent(float deltaTime){}
	}
	#endregion
}
