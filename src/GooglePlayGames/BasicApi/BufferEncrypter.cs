/*
 * Declares a callback that encrypts or decrypts a byte buffer, chosen by a flag.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
