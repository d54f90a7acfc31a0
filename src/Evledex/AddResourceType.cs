/// <summary>
/// Where an added object came from; AddObjectManager prints this name in its log.
/// </summary>
public enum AddResourceType
{
    RedBag,
    Video,
}
