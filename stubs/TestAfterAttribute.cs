// Stand-in for the attribute of a code-injection tool that is not here: the attribute alone.
namespace SelvaNix.MagicBox.Guide {
	public class TestAfterAttribute : System.Attribute {
		public string Name { get; private set; }

		public TestAfterAttribute(string name) {
			Name = name;
		}
	}
}
