namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Encrypts or decrypts data consumed by a <see cref="ISavedGameClient"/>.
    /// </summary>
    /// <returns>The encrypted or decrypted data.</returns>
    /// <param name="encrypt">If set to <c>true</c> then the data should be encrypted for storage.
    /// If set to <c>false</c> then the data should be decrypted back into the format required for the game.</param>
    /// <param name="data">Data to encrypt or decrypt.</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
