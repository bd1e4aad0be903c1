// Stand-in for the Firebase Unity SDK (Firebase, Firebase.Messaging). Dependencies check as
// Available; the stand-in push server (Send) hands the app a registration token or a message.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavailableMissing, UnavailablePermission, UnavailableUpdating, UnavailableUpdaterequired, UnavailableOther }

	public static class FirebaseApp
	{
		public static DependencyStatus CheckDependencies() => DependencyStatus.Available;
		public static Task<DependencyStatus> FixDependenciesAsync() => Task.FromResult(CheckDependencies());
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public string From = "";
		public IDictionary<string, string> Data = new Dictionary<string, string>();
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; }
		public TokenReceivedEventArgs(string token) { Token = token; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; }
		public MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
	}

	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

		internal static void Reset()
		{
			TokenReceived = null;
			MessageReceived = null;
		}

		/// <summary>The stand-in push server hands the app a registration token.</summary>
		public static void SendToken(string token) => TokenReceived?.Invoke(null, new TokenReceivedEventArgs(token));

		/// <summary>The stand-in push server delivers a message.</summary>
		public static void Send(FirebaseMessage message) => MessageReceived?.Invoke(null, new MessageReceivedEventArgs(message));
	}
}
