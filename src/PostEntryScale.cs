/// <summary>
/// Declares no members, so it behaves exactly as its base ScaleObject.
/// </summary>
public class PostEntryScale : ScaleObject {}
