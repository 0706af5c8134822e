/// <summary>
/// The first eight values are the 45-degree rotation sectors, in order, so that TrickJudge can cast
/// a sector number to them.
/// </summary>
public enum TrickState
{
    Rotation0,
    Rotation45,
    Rotation90,
    Rotation135,
    Rotation180,
    Rotation225,
    Rotation270,
    Rotation315,
    Unknown,
    Contact,
    FirstContact,
    FirstAir,
    SmallAir,
    BigAir,
    InOrbit
}
