/*
 * An exception type that adds to the base message and inner exception a problem category (Unknown
 * by default), a separate message for users (empty by default) and a public log flag. Each
 * constructor overload sets a different subset of these, and anything it leaves out keeps its
 * field default. The CategoryChange event forwards its subscriptions to a private backing event.
 */
using System;

namespace Common_Interfaces
{
	public class ExtendedException : Exception
	{
		public enum DataProblem
		{
			InvalidData,
			DataMissing,
			Unknown
		}

		public delegate void CategoryChangeEventHandler(int CategoryID);

		private event CategoryChangeEventHandler _CategoryChangeStroage;

		public event CategoryChangeEventHandler CategoryChange
		{

			add
			{
				_CategoryChangeStroage += value;
			}

			remove
			{
				_CategoryChangeStroage -= value;
			}

		}

		/// <summary>
		/// Stays false unless the (string, bool) constructor or a caller sets it.
		/// </summary>
		public bool log = false;

		private DataProblem _Problem = DataProblem.Unknown;
		private string _userMessage = string.Empty;
		public ExtendedException() : base() { }
		public ExtendedException(string Message) : base(Message) { }
		public ExtendedException(string Message, bool Log) : base(Message)
		{
			log = Log;
		}
		public ExtendedException(string Message, Exception iException) : base(Message, iException) { }
		public ExtendedException(DataProblem Cause, string Message) : base(Message)
		{
			Problem = Cause;
		}
		public ExtendedException(DataProblem Cause, string Message, Exception iException) : base(Message, iException)
		{
			Problem = Cause;
		}

		public ExtendedException(string userMessage, DataProblem Cause, string Message) : base(Message)
		{

			UserMessage = userMessage;
			Problem = Cause;
		}
		public ExtendedException(string userMessage, DataProblem Cause, string Message, Exception iException) : base(Message, iException)
		{
			UserMessage = userMessage;
			Problem = Cause;
		}
		/// <summary>
		/// No base constructor is named, so Message is the base class's default text rather than
		/// either argument.
		/// </summary>
		public ExtendedException(string UserMessage, DataProblem Cause)
		{
			// The parameter shadows the property, so "this." is required to assign the property
			// instead of the parameter.
			this.UserMessage = UserMessage;
			Problem = Cause;
		}
		public ExtendedException(string userMessage, string Message) : base(Message)
		{
			UserMessage = userMessage;
		}
		public ExtendedException(string userMessage, string Message, Exception iException) : base(Message, iException)
		{
			UserMessage = userMessage;
		}
		public string UserMessage
		{
			get
			{
				return (_userMessage);
			}
			set
			{
				_userMessage = value;
			}
		}
		public DataProblem Problem
		{
			get
			{
				return (_Problem);
			}
			set
			{
				_Problem = value;
			}
		}
	}
}
