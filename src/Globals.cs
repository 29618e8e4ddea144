public class Globals
{
    // 1-based: level 1 is the first level.
    public static int currentLevelNumber = 1;
}
