/*
 * Playback states numbered 0 to 3. none is 0, so an unassigned field starts as none.
 */
namespace valrodexRequester
{
    /// <summary>
    /// 再生状態の列挙クラスです
    /// </summary>
    public enum playStatus
    {
        none,
        preparation,
        playing,
        played,
    }
}
