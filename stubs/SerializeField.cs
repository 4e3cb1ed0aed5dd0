// Stand-in for UnityEngine.SerializeField: marks a private field the inspector (the host) sets.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
