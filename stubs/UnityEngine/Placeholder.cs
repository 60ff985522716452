namespace UnityEngine { public class MonoBehaviour {} public class ScriptableObject {} }
