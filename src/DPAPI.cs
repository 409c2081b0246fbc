using System;
using System.Security.Cryptography;
using System.Text;

namespace CalneNo
{
	/// <summary>
	/// Chiffre et déchiffre du texte avec la protection de données de l'utilisateur (DPAPI),
	/// le résultat étant du texte en base64 qui se range dans les paramètres.
	/// </summary>
	public class DPAPI
	{
		public enum KeyType { UserKey };

		public static string Encrypt(KeyType keyType, string plainText, string entropy, string description)
		{
			byte[] cipherBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), GetBytes(entropy), DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(cipherBytes);
		}

		/// <summary>
		/// Throws on an empty value or on one that was not encrypted by this user.
		/// </summary>
		public static string Decrypt(string cipherText, string entropy, out string description)
		{
			description = "";
			if (string.IsNullOrEmpty(cipherText))
				throw new CryptographicException("Aucune donnée chiffrée");
			byte[] plainBytes = ProtectedData.Unprotect(Convert.FromBase64String(cipherText), GetBytes(entropy), DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(plainBytes);
		}

		private static byte[] GetBytes(string entropy)
		{
			return entropy == null ? null : Encoding.UTF8.GetBytes(entropy);
		}
	}
}
