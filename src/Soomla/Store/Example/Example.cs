/*
 * Runs when the component starts and opens the example store window.
 */
using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.Example {
	public class Example : MonoBehaviour {
	
		void Start() {
			ExampleWindow.OpenWindow();
		}
		
	}
}
