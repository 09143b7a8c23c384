namespace Toolbox.Docking.Api.Control
{
	/// <summary>
	/// The target chemical of a calculation, as the host hands it in
	/// </summary>
	public interface ITbBasket
		{
			/// <summary>
			/// Structure of the target chemical as a SMILES string.
			/// </summary>
			string Smiles { get; }
		}
}
