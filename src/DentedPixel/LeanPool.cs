using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DentedPixel {
	/// <summary>
	/// Fixed-size pool of GameObjects in which an inactive object counts as free.
	/// </summary>
	public class LeanPool{
		GameObject[] array;
		/** This determines if init functions should track retrieve GameObjects. This is needed for enqueue. */
		Queue<GameObject> oldestItems;
		/** The oldest retrieved tracked GameObjects might not be as accurate if you have additional retrieve logic that does not handle the tracking */
		int retrieveIndex = -1;

		/** 
		*   Instantiates new copies and holds them in the pool
		*
		*	@method public GameObject init (GameObject prefab, int count, Transform parent = null, bool retrieveOldestItems = true )
		*	@param {GameObject} prefab these are copies of the prefab
		*   @param {int} count number in the pool
		*   @param {Transform} [parent] optional parent
		*   @param {bool} [retrieveOldestItems=true] determines if you are also storing the oldest retrieved items. Used for the enqueue function.
		*   @return {GameObject[]} returns the array of prefabs
		**/
		public GameObject[] init ( GameObject prefab, int count, Transform parent = null, bool retrieveOldestItems = true ){
			array = new GameObject[ count ];
			if(retrieveOldestItems)
				oldestItems = new Queue<GameObject>();
			for(int i = 0; i < array.Length; i++){
				// Copies start inactive so every slot is free at first.
				var go = GameObject.Instantiate( prefab, parent);
				go.SetActive( false );
				array[i] = go;
			}
			return array;
		}

		/** 
		*	Instead of using init with a prefab, you can use an exist array of objects
		*
		*	@method public void init (GameObject[] array, bool retrieveOldestItems )
		*	@param  {GameObject[]} array array of GameObjects for the pool
		*   @param {bool} [retrieveOldestItems=true] determines if you are also storing the oldest retrieved items. Used for the enqueue function.
		**/
		public void init ( GameObject[] array, bool retrieveOldestItems = true ){
			// Objects already active in the given array count as in use.
			this.array = array;
			if(retrieveOldestItems)
				oldestItems = new Queue<GameObject>();
		}

		/** 
		*	Marks an item from the pool to be reused
		*
		*	@method public void giveup ( GameObject go )
		*	@param  {GameObject} go the game object that you are done with
		**/
		public void giveup ( GameObject go ){
			// Deactivating makes the slot available to retrieve again; a free item is no longer tracked.
			go.SetActive( false );
			if(oldestItems != null)
				oldestItems = new Queue<GameObject>( oldestItems.Where( item => item != go ) );
		}

		/** 
		*	Retrieve an item from the pool and put it into play
		*
		*	@method public GameObject retrieve ()
		*	@return {GameObject} game object returned from the pool
		**/
		public GameObject retrieve(){
			// The scan resumes after the last slot handed out and wraps around. Each slot is
			// checked once, so free items are given out in round-robin order.
			for(int i = 0; i < array.Length; i++){
				retrieveIndex++;
				if(retrieveIndex >= array.Length)
					retrieveIndex = 0;
				if(!array[ retrieveIndex ].activeSelf){
					var go = array[ retrieveIndex ];
					go.SetActive( true );
					if(oldestItems != null)
						oldestItems.Enqueue( go );
					return go;
				}	
			}

			// With no free slot, the oldest tracked item is returned while still active. It is
			// requeued at the back.
			if(oldestItems != null && oldestItems.Count > 0) {
				GameObject go = oldestItems.Dequeue();
				oldestItems.Enqueue( go );
				return go;
			}
			// Without tracking, or with no tracked item in play, a full pool gives null.
			return null;
		}

	}


}
