/// <summary>
/// A reward object as AddObjectManager takes it: its type, id and count.
/// </summary>
public class GameDefine
{
    public enum EN_ObjectType
    {
        Item,
    }

    public class ObjectInfo
    {
        public EN_ObjectType objectType;
        public int objectId;
        public int objectNum;
    }
}
