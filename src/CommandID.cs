/// <summary>
/// Maze game: CommandCts_ are action codes of the generic action messages, CommandStc_ the ids of the
/// messages their handlers read.
/// </summary>
public enum CommandID
{
    CommandStc_MazeEvent = 0xF050,
    CommandStc_MazeInfo = 0xF049,
    CommandStc_MazeRanklist = 0xF058,
    CommandCts_MazeAddENP = 30201,
    CommandCts_MazeAddEncouraged = 30202,
    CommandCts_MazeEventAction = 30203,
    CommandCts_MazeGetLuckyAward = 30204,
    CommandCts_MazeInfo = 30205,
    CommandCts_MazeMakeRand = 30206,
    CommandCts_MazeRanklist = 30207,
    CommandCts_MazeSettle = 30208,
    CommandCts_MazeShoot = 30209
}
