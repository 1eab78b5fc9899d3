/*
 * Defines the exceptions raised when a C++ module fails to load. ModuleLoadException carries a
 * message and an optional inner exception. ModuleLoadExceptionHandlerException adds a second,
 * nested exception that arose after the primary one, so both can be reported together. The nested
 * exception survives serialization under the key "NestedException": GetObjectData writes it and
 * the protected constructor reads it back.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
    {
		/// <summary>
		/// Ready-made message text for the case where a second failure followed the primary one; it
		/// ends in a newline.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		#region Class Constructors
		public ModuleLoadException(string message)
	        : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
	        : base(message, innerException)
        {
        }

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
	        : base(info, context)
        {
        }
		#endregion Class Constructors
    }

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        #region Fields

		/// <summary>
		/// Slot {0} is the exception type, {1} the message, {2} the primary (inner) exception text
		/// and {3} the nested exception text, each block framed by its own start and end marker
		/// lines.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private Exception nestedException;
		#endregion Fields

		#region Class Constructors
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
	        : base(message, innerException)
        {
			this.NestedException = nestedException;
        }

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
	        : base(info, context)
        {
            // The key and type must match those written in GetObjectData; if the key is absent,
            // SerializationInfo.GetValue throws and deserialization fails.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }
		#endregion Class Constructors

		#region Properties, Indexers
		public Exception NestedException
		{
			get
			{
				return this.nestedException;
			}

			set
			{
				this.nestedException = value;
			}
		}
		#endregion Properties, Indexers
		
        #region Instance Methods
		/// <summary>
		/// Fills the format string, turning a null message, inner exception or nested exception
		/// into an empty string. For example, with no nested exception the nested start and end
		/// markers appear with an empty line between them.
		/// </summary>
		public override string ToString()
		{
			string innerExceptionString = null;
			if (null == this.InnerException)
			{
				innerExceptionString = String.Empty;
			}
			else
			{
				innerExceptionString = this.InnerException.ToString();
			}             

			string nestedExceptionString = null;
			if (null == this.NestedException)
			{
				nestedExceptionString = String.Empty;
			}
			else
			{
				nestedExceptionString = this.NestedException.ToString();
			}

			return String.Format
				(                   
					formatString,
					this.GetType(),
					null == this.Message ? String.Empty : this.Message,
					null == innerExceptionString ? String.Empty : innerExceptionString,
					null == nestedExceptionString ? String.Empty : nestedExceptionString
				);
		}

        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stores the base exception data first, then adds the nested exception, so both travel
            // together.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }
		#endregion Instance Methods
	}
}
