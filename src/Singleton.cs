using UnityEngine;

/// <summary>
/// Inherit this class to make sure only one copy of the
/// inheriting class exists.
///
/// On the class that inherits, you need this line somewhere:
///      public static YourClass Instance { get { return mInstance; } }
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
	private static T _mInstance;
	
	/// <summary>
	/// Your singleton is located here.  Read the top of the class for notes.
	/// </summary>
	/// <value>Your instance.</value>
	protected static Singleton<T> mInstance {
		// Lazy lookup. A single existing instance is adopted and renamed to the type name. If
		// several exist, all are destroyed and a new one is created.
		get {
			// Uses Unity's null check, so a destroyed instance triggers a fresh lookup.
			if (!_mInstance) {
				var all = FindObjectsOfType(typeof(T)) as T[];
				if (all.Length > 0) {
					if(all.Length == 1) {
						_mInstance = all[0];
						_mInstance.gameObject.name = typeof(T).Name;
						return _mInstance;
					}
					else {
						Debug.LogError("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
						foreach(T _instance in all)
							Destroy(_instance.gameObject);
					}
				}
				
				// Only instances created here are kept across scene loads; adopted ones are not.
				var go = new GameObject(typeof(T).Name, typeof(T));

				_mInstance = go.GetComponent<T>();
				DontDestroyOnLoad(go);
			}

			return _mInstance;
		}
		set { _mInstance = value as T; }
	}
}
