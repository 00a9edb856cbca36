/// <summary>
/// The tall-guy race's name for the race HUD; it shares styleGui's mode and rider count.
/// </summary>
public class graphicsStyle : styleGui {
}
