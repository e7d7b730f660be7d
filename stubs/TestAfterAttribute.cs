// Stand-in for the attribute of a code-injection tool that is not here: the attribute alone.
namespace SelvaNix.MagicBox.Guide {
	public class TestAfterAttribute : System.Attribute {
		public TestAfterAttribute(string name) {
		}
	}
}
