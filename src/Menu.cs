/*
 * Groups GUIScript elements so their visibility and Active flags can be switched together. Start
 * collects this object's elements and those of its children, and Add appends others.
 */
using System.Collections.Generic;

	public class Menu : UnityEngine.MonoBehaviour {
		private List<GUIScript> list = new List<GUIScript>();
		
		public void Start() {
	
        // Includes any GUIScript on this object itself; entries added before Start are kept.
        foreach (GUIScript current in gameObject.GetComponentsInChildren<GUIScript>()) {
			this.list.Add(current);
		}
	}
		
		public void Add(GUIScript gui) {
			this.list.Add(gui);
		}
		
		public void SetVisible(bool visible) {
			foreach (GUIScript current in this.list) {
				current.Visibility = visible;
			}
		}
		
		public void SetActive(bool active) {
			foreach (GUIScript current in this.list) {
				current.Active = active;
			}
		}
	}
