using Newtonsoft.Json;
namespace SoldeRo.Serialization
{
	internal class FactoryMethodDeSerializer
	{
		private string restartMethod;

		private string validateMethod;

		private string visitMethod;

		[JsonProperty(PropertyName = "1")]
		internal string RestartMethod
		{
			get
			{
				return this.restartMethod;
			}
			set
			{
				this.restartMethod = value;
			}
		}

		[JsonProperty(PropertyName = "2")]
		internal string ValidateMethod
		{
			get
			{
				return this.validateMethod;
			}
			set
			{
				this.validateMethod = value;
			}
		}

		[JsonProperty(PropertyName = "3")]
		internal string VisitMethod
		{
			get
			{
				return this.visitMethod;
			}
			set
			{
				this.visitMethod = value;
			}
		}

		internal static bool InvokeVisitor()
		{
			return true;
		}

		internal static bool InstantiateVisitor()
		{
			return false;
		}
	}
}
