/// <summary>
/// Specifies the manner in which the Progress control should
/// handle fitting its current background sprite.
/// </summary>
public enum dfProgressFillMode
{
	/// <summary>
	/// In Stretch mode, the sprite background will simply be stretched in the specified fill direction
	/// to indicate the progress value
	/// </summary>
	Stretch,

	/// <summary>
	/// In Fill mode, the sprite background will be clipped instead of stretched. It's aspect ratio will
	/// be based on the <see cref="dfProgressBase.FillDirection"/> property.
	/// </summary>
	Fill
}
