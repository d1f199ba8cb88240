/*
 * Tests of the shared business-object layer. A small Item subclass of BusinessBase with two
 * validation rules is used to check edit cancellation, broken rules shown through IDataErrorInfo,
 * IsSavable and IsDirty. Further tests cover BindingListView filtering, sorting of a template
 * list's default view with empty values, and sequence numbering in BusinessBaseCollection. Each
 * test builds its own objects.
 */
using System.ComponentModel;
using System.Linq;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    public class FoundationTests
    {
        /// <summary>
        /// A minimal business object. Setting Name raises a change notification, and one saved copy
        /// of the name backs BeginEdit and CancelEdit.
        /// </summary>
        private class Item : BusinessBase
        {
            private string _name, _oldName;

            public Item()
            {
                Initialize();
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; OnPropertyChanged("Name"); }
            }

            /// <summary>
            /// Only the name is saved, so a second BeginEdit before CancelEdit overwrites the value
            /// that would be restored.
            /// </summary>
            public override void BeginEdit() { _oldName = _name; }

            public override void CancelEdit() { _name = _oldName; }

            protected override void Initialize()
            {
                ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Name", "Item Name"));
                // Name breaks this rule when it contains ';' or '@', as the "x;y" case in the
                // second test expects.
                ValidationEngine.AddValidationRule(CommonRules.RegExMatch, new CommonRules.RegExValidationArgs("Name", "[;@]", "Item Name", "No ; or @ in '{0}'", true));
                // Validating at construction lets a fresh Item, whose Name is still null, report
                // the required-name rule at once.
                ValidationEngine.Validate();
            }
        }

        [Fact]
        public void CancelledEditRestoresTheOldValue()
        {
            var item = new Item { Name = "A" };
            item.BeginEdit();
            item.Name = "B";
            item.CancelEdit();
            Assert.Equal("A", item.Name);
        }

        [Fact]
        public void BrokenRulesMakeTheObjectInvalidAndShowInDataErrorInfo()
        {
            var item = new Item();
            Assert.False(item.IsValid);
            Assert.Contains("Item Name is required", ((IDataErrorInfo)item)["Name"]);

            item.Name = "x;y";
            Assert.False(item.IsSavable);
            Assert.Equal("No ; or @ in 'Item Name'", ((IDataErrorInfo)item).Error.Trim());

            item.Name = "xy";
            Assert.True(item.IsValid);
            Assert.True(item.IsDirty);
        }

        [Fact]
        public void FilterStringSelectsMatchingRowsOfTheView()
        {
            var list = new BusinessBaseCollection<Item> { new Item { Name = "Alpha" }, new Item { Name = "alps's" }, new Item { Name = "Beta" }, new Item { Name = "A%B" } };
            var view = new BindingListView<Item>(list);

            // '%' acts as a wildcard even with '=' and the match ignores case, so "al%" picks
            // Alpha and alps's but not A%B.
            view.Filter = "Name = 'al%'";
            Assert.Equal(new[] { "Alpha", "alps's" }, view.Cast<Item>().Select(i => i.Name));

            // The doubled quote stands for one quote inside the literal.
            view.Filter = "Name LIKE 'alps''s%'";
            Assert.Equal("alps's", Assert.Single(view.Cast<Item>()).Name);

            // The brackets make '%' literal, so only "A%B" matches.
            view.Filter = "Name LIKE 'A[%]%'";
            Assert.Equal("A%B", Assert.Single(view.Cast<Item>()).Name);
        }

        [Fact]
        public void TemplateListSortsOnAColumnWithEmptyValues()
        {
            var list = new MasterTemplateListCollection
            {
                new MasterTemplateList { TemplateName = "A" },
                new MasterTemplateList { TemplateName = "B", Description = "Payroll" },
                new MasterTemplateList { TemplateName = "C" }
            };

            list.DefaultView.Sort = "Description DESC";
            Assert.Equal("B", list.DefaultView[0].TemplateName);
            // Descending puts B first and ascending puts it last, so the empty descriptions of A
            // and C sort below "Payroll".
            list.DefaultView.Sort = "Description ASC";
            Assert.Equal("B", list.DefaultView[2].TemplateName);
        }

        [Fact]
        public void CollectionNumbersAndOwnsItsChildren()
        {
            var list = new BusinessBaseCollection<Item>();
            Item a = new Item(), b = new Item(), c = new Item();
            list.Add(a);
            list.Add(b);
            list.Insert(0, c);
            list.Remove(a);

            // After c is inserted at 0 and a is removed, c and b are renumbered 1 and 2 in list
            // order.
            Assert.Equal(new[] { 1, 2 }, list.Select(i => i.Sequence));
            Assert.Same(list, b.MyCollection);
            Assert.Equal(2, b.Sequence);
        }
    }
}
