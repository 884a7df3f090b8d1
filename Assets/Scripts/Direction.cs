/// <summary>
/// The axis direction an ObjectCustom entry is set along in the Inspector. Only ObjectCustom's field
/// type; no code reads a value of it.
/// </summary>
public enum Direction
{
}
