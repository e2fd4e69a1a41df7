using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class ProductPropertiesTests
    {
        /// <summary>
        /// Builds an integer property in the "Usage" section with id "id-" plus its name. Operation
        /// is set afterwards through the initializer.
        /// </summary>
        private static ProductProperty IntProperty(string name, int value, EProductPropertyOperation operation)
        {
            // 1122 is the id of the integer type name that MergeProperties compares against.
            return new ProductProperty("id-" + name, name, "Usage", value, StringTable.Get(1122), string.Empty, EProductPropertyEnforce.None) { Operation = operation };
        }

        [Fact]
        public void WrittenPropertiesAreReadBack()
        {
            var written = new ProductProperties();
            // A null id makes the property get a generated ID; only its prefix is pinned below.
            written.AddProductProperty(null, "Limits", "MaxUsers", "string", "Most users at once", "10");

            var read = new ProductProperties(written.Serialize());

            var property = read.GetProperty("Limits", "MaxUsers");
            Assert.Equal("10", property.PropValue);
            Assert.Equal("Most users at once", property.Help);
            Assert.StartsWith("S1510", property.ID);
        }

        [Fact]
        public void UpdateSetsTheValueOfThePropertyWithTheSameId()
        {
            var target = new ProductProperties();
            target.AddProductProperty(null, "Limits", "MaxUsers", "string", string.Empty, "10");
            // The source is built from the target's serialized form, so both carry the same IDs.
            // UpdateProperties matches properties by ID.
            var source = new ProductProperties(target.Serialize());
            source.GetProperty("Limits", "MaxUsers").PropValue = "20";

            target.UpdateProperties(source.Serialize());

            Assert.Equal("20", target.GetProperty("Limits", "MaxUsers").PropValue);
        }

        /// <summary>
        /// The target holds 10 and the source 3: Increment gives 13, Decrement gives 7, Replace
        /// gives 3.
        /// </summary>
        [Theory]
        [InlineData(EProductPropertyOperation.Increment, 13)]
        [InlineData(EProductPropertyOperation.Decrement, 7)]
        [InlineData(EProductPropertyOperation.Replace, 3)]
        public void MergeAppliesTheItemsOperation(EProductPropertyOperation operation, int expected)
        {
            var target = new ProductProperties();
            target.AddPropertyIfMissing(IntProperty("Credits", 10, EProductPropertyOperation.None));
            var source = new ProductProperties();
            source.AddPropertyIfMissing(IntProperty("Credits", 3, operation));

            target.MergeProperties(source, true);

            // The merged value stays an int, so it is compared against an int, not a string.
            Assert.Equal(expected, target.GetProperty("Usage", "Credits").PropValue);
        }

        [Fact]
        public void MergeWithoutForceSkipsItemsNotJustDefined()
        {
            var target = new ProductProperties();
            target.AddPropertyIfMissing(IntProperty("Credits", 10, EProductPropertyOperation.None));
            var source = new ProductProperties();
            source.AddPropertyIfMissing(IntProperty("Credits", 3, EProductPropertyOperation.Increment));

            // Without force, the source's Increment is not applied, and the target keeps 10.
            target.MergeProperties(source, false);

            Assert.Equal(10, target.GetProperty("Usage", "Credits").PropValue);
        }

        [Fact]
        public void PropertyThatFailsItsRequirementIsReported()
        {
            var current = new ProductProperties();
            current.AddProductProperty("1", "License", "Edition", "string", string.Empty, "Standard");
            var requirement = new ProductProperties();
            requirement.AddProductProperty("1", "License", "Edition", "string", string.Empty, "Enterprise");

            // Even with EProductPropertyEnforce.None, a different value ("Standard" against
            // "Enterprise") fails and fills error.
            Assert.False(current.CheckPropertyValue(requirement.Serialize(), EProductPropertyEnforce.None, out string error));
            Assert.NotEqual(string.Empty, error);
        }

        [Fact]
        public void PropertyThatMeetsItsRequirementPassesIgnoringCase()
        {
            var current = new ProductProperties();
            current.AddProductProperty("1", "License", "Edition", "string", string.Empty, "Enterprise");
            var requirement = new ProductProperties();
            requirement.AddProductProperty("1", "License", "Edition", "string", string.Empty, "ENTERPRISE");

            // The value comparison ignores case. On success, error is string.Empty rather than
            // null.
            Assert.True(current.CheckPropertyValue(requirement.Serialize(), EProductPropertyEnforce.None, out string error));
            Assert.Equal(string.Empty, error);
        }
    }
}
