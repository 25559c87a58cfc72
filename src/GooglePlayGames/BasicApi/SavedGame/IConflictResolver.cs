namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Callback raised when two versions of a saved game conflict.
	/// </summary>
	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);

	/// <summary>
	/// Resolves a conflict between two versions of a saved game.
	/// </summary>
	public interface IConflictResolver
	{
		/// <summary>
		/// Chooses the metadata to keep.
		/// </summary>
		/// <param name="chosenMetadata">Chosen metadata.</param>
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);

		/// <summary>
		/// Resolves the conflict with updated metadata and data.
		/// </summary>
		/// <param name="chosenMetadata">Chosen metadata.</param>
		/// <param name="metadataUpdate">Metadata update.</param>
		/// <param name="updatedData">Updated data.</param>
		void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
	}
}
