/// <summary>
/// Four visual states a button can be in, numbered 0 to 3.
/// </summary>
public enum ButtonState
{
	normal = 0,
	hover = 1,
	armed = 2,
	disable = 3,
}
