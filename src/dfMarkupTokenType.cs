/// <summary>
/// Kinds of markup tokens. Invalid is the default, with value zero.
/// </summary>
public enum dfMarkupTokenType
{
	Invalid,
	Text,
	Whitespace,
	Newline,
	StartTag,
	EndTag
}
