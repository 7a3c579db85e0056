// Stand-in for the [Separator] inspector decoration of an editor add-on; it draws nothing here.
public class SeparatorAttribute : UnityEngine.PropertyAttribute
{
    public SeparatorAttribute(string title) { }
}
