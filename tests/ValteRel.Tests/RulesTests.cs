/*
 * Checks the argument guards of ReflectionService and the collection wrappers. The wrappers expose
 * zero-based indexing over the host's one-based Item: the Item method returns null when no match
 * is found, while the indexer throws.
 */
using System;
using System.Linq;
using SQProxyWrapper;
using Xunit;

namespace ValteRel.Tests
{
    public class RulesTests
    {
        [Fact]
        public void ReflectionServiceRefusesANullObjectAndAnEmptyName()
        {
            Assert.Throws<ArgumentNullException>(() => ReflectionService.CallMethod(null, "Clear"));
            Assert.Throws<ArgumentException>(() => ReflectionService.GetProperty(new object(), ""));
            Assert.Throws<ArgumentException>(() => ReflectionService.SetProperty(new object(), null, 1));
        }

        [Fact]
        public void CollectionsIndexFromZeroOverTheHostsOneBasedItem()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                Users users = proxy.SQApplication.Users;
                Assert.Equal("ann", users.Item(0).UserName);
                Assert.Equal("bob", users[1].UserName);
                Assert.Null(users.Item(2));
                Assert.Null(users.Item("nobody"));
                Assert.Throws<ArgumentOutOfRangeException>(() => users[2]);
                Assert.Equal("ann,bob", users.ToString());
                Assert.Equal(new[] { "ann", "bob" }, users.Cast<User>().Select(u => u.UserName));

                Assert.True(users.RemoveItem(0));
                // Removing an item shifts the remaining items down to fill its index.
                Assert.Equal("bob", users.Item(0).UserName);
                users.Clear();
                Assert.Equal(0, users.Count);
            }
        }
    }
}
