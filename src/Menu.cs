using System.Collections.Generic;

	public class Menu : UnityEngine.MonoBehaviour {
		private List<GUIScript> list = new List<GUIScript>();
		
		public Menu() : base() {
		}
		
		public void Start() {
	
        UnityEngine.GameObject gameObject = this.gameObject;
        GUIScript[] componentsInChildren = gameObject.GetComponentsInChildren<GUIScript>();
        foreach (GUIScript current in componentsInChildren) {
			this.list.Add(current);
		}
	}
		
		public void Add(GUIScript gui) {
			this.list.Add(gui);
		}
		
		public void SetVisible(bool b) {
			IEnumerator<GUIScript> enumerator = this.list.GetEnumerator();
			while (enumerator.MoveNext()) {
				GUIScript current = enumerator.Current;
				current.Visibility = (b);
			}
		}
		
		/// <summary>
		/// Inactive elements still draw but ignore the mouse. SetVisible hides them and also stops
		/// mouse handling.
		/// </summary>
		public void SetActive(bool a) {
			IEnumerator<GUIScript> enumerator = this.list.GetEnumerator();
			while (enumerator.MoveNext()) {
				GUIScript current = enumerator.Current;
				current.Active = (a);
			}
		}
	}
