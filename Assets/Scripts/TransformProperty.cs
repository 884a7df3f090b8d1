/// <summary>
/// Which transform value an ObjectCustom entry drives, chosen in the Inspector. Only ObjectCustom's
/// field type; no code reads a value of it.
/// </summary>
public enum TransformProperty
{
}
