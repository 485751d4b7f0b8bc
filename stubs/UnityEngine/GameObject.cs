// Stand-in for the Unity engine, not a rebuild of it: the objects, components and coroutines that the
// game's scripts, the start program and the tests call, run by the frame loop in Engine.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal List<Component> mComponents = new List<Component>();
		bool mActive = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.mObjects.Add(this);
		}

		public bool activeSelf
		{
			get { return mActive; }
		}

		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// In this stub only the flag changes. Unity also calls OnEnable or OnDisable on the
			// object's behaviours, and this stub calls neither.
			mActive = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			mComponents.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in mComponents)
				if (component is T)
					return (T)component;
			return null;
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return gameObject.GetComponent<Camera>(); }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { mOwner = this, mRoutine = routine };
			Engine.Step(coroutine);
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			// This removes matching coroutines of every owner. Unity's StopCoroutine stops only
			// those started by the MonoBehaviour it is called on.
			Engine.mCoroutines.RemoveAll(c => c.mRoutine == routine);
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			Engine.mCoroutines.Remove(coroutine);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal double mResumeAt;
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		List<Transform> mChildren = new List<Transform>();
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in mChildren)
				if (child.gameObject.name == name)
					return child;
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}
}
