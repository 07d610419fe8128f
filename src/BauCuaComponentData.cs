/// <summary>
/// Bau Cua's table: money on each of six faces, kept and read as Xoc Dia's six doors.
/// </summary>
[System.Serializable]
public class BauCuaComponentData : XocDiaComponent
{
}
