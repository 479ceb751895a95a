/*
 * Gives each MonoBehaviour subclass T one static instance, found lazily with FindObjectOfType or
 * claimed in Awake; any later duplicate destroys its own component.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
    protected static T instance;
    public static T Instance {
        get {
            if (instance == null) {
                instance = (T) FindObjectOfType(typeof(T));
            }

            return instance;
        }
    }

    protected void Awake() {
        CheckInstance();
    }

    protected bool CheckInstance() {
        if (instance == null) {
            instance = (T) this;
            return true;
        }

        // Reached only when instance is already set, so the getter returns it unchanged and this
        // compares that instance with this component.
        if (Instance == this) return true;

        // Destroys only this component, not its GameObject.
        Destroy(this);
        return false;
    }
}
