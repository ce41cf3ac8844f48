/*
 * Exception for a type name that could not be resolved. The name goes into the message and is the
 * only parameter for both display and log messages.
 */
using System;
using Dortatro.Localization.Framework;

namespace ShopStreamXt.ElbeDorServiceInterfaces.Exceptions
{
	public class ModuleTypeException : BaseException
	{
		private readonly string typeName;

		public string TypeName
		{
			get { return typeName; }
		}

		protected override object[] DisplayMessageParams
		{
			get { return new object[] { TypeName }; }
		}

		protected override object[] LogMessageParams
		{
			get { return new object[] { TypeName }; }
		}

		/// <summary>
		/// The parameter TypeName shadows the property, so inside this constructor the name refers
		/// to the argument.
		/// </summary>
		public ModuleTypeException(string TypeName, Exception pInner)
			: base(string.Format("Unable to resolve type {0}", TypeName), pInner)
		{
			typeName = TypeName;
		}
	}
}
