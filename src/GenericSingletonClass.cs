/*
 * Lazy singleton base for components: Instance returns the cached T, else finds one in the scene,
 * else creates a GameObject named after T.
 */
using UnityEngine;

public class GenericSingletonClass<T> : MonoBehaviour where T: Component {
	private static T instance;
	public static T Instance{
		
		get{
			
			if(instance==null){
				
				instance=FindObjectOfType<T>();
				
				if(instance==null){
					GameObject obj=new GameObject();
					obj.name=typeof(T).Name;
					instance=obj.AddComponent<T>();
				}
			}
			
			return instance;
		}
		
	}
	/// <summary>
	/// The first instance to wake survives scene loads; any later one destroys its whole
	/// GameObject.
	/// </summary>
	public virtual void Awake(){
		DontDestroyOnLoad (gameObject);
		
		if(instance==null || instance==this){
			instance=this as T;
		}
		else{
			Destroy(gameObject);
		}
	}
}
