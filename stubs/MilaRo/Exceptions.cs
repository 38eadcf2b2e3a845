// Stand-in for the outside MilaRo client library (its exceptions), written for this project.
// Codes: 19 AuthenticationRequired, 24 InsufficientPermissions, 26 AuthenticationFailed, any other
// non-zero MilaRoException; 20 is synthesized on the client for a lost connection.
using System;

namespace MilaRo
{
	/// <summary>A server error; Response is never null (client-side failures synthesize one).</summary>
	public class MilaRoException : Exception
	{
		private readonly ResponseMessage myResponse;

		public MilaRoException(ResponseMessage response) : base(Describe(response))
		{
			myResponse = response ?? ResponseMessage.Synthesize(20, "No server response");
		}

		public ResponseMessage Response { get { return myResponse; } }

		public string ThreadName { get; set; }

		private static string Describe(ResponseMessage r)
		{
			if (r == null)
			{
				return "MilaRo error";
			}
			return (r.Header.ReturnMessage ?? "MilaRo error") + " (code " + r.Header.ReturnCode + ")";
		}

		/// <summary>Throws the exception that matches a non-zero code.</summary>
		internal static void Check(ResponseMessage r)
		{
			switch (r.Header.ReturnCode)
			{
				case 0: return;
				case 19: throw new AuthenticationRequiredException(r);
				case 24: throw new InsufficientPermissionsException(r);
				case 26: throw new AuthenticationFailedException(r);
				default: throw new MilaRoException(r);
			}
		}
	}

	public class AuthenticationFailedException : MilaRoException
	{
		public AuthenticationFailedException(ResponseMessage response) : base(response)
		{
		}
	}

	public class AuthenticationRequiredException : MilaRoException
	{
		public AuthenticationRequiredException(ResponseMessage response) : base(response)
		{
		}
	}

	public class InsufficientPermissionsException : MilaRoException
	{
		public InsufficientPermissionsException(ResponseMessage response) : base(response)
		{
		}
	}

	public class ConnectionException : MilaRoException
	{
		public ConnectionException(ResponseMessage response) : base(response)
		{
		}
	}

	public class ConnectionTerminatedException : ConnectionException
	{
		public ConnectionTerminatedException() : base(ResponseMessage.Synthesize(20, "Connection terminated"))
		{
		}

		public ConnectionTerminatedException(ResponseMessage response) : base(response)
		{
		}
	}
}
