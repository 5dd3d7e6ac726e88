/*
 * Drives the entity input workflow with a form and a controller that record each hook they run.
 * The form keeps the edited code in a field and answers validation from a flag. The controller's
 * core operations record the code they receive and report the saved or locked entity back to the
 * base class. The tests then check the order in which the controller validates, retrieves, locks,
 * saves and unlocks, and how the form's label state moves between new, changed and reference.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class EntityFormTests
    {
        [Serializable]
        public class Item : BusinessEntityBase
        {
            /// <summary>
            /// Id is the only key EqualEntityKeys compares; Code carries the edited value.
            /// </summary>
            public int Id { get; set; }
            public string Code { get; set; }
        }

        private class Form : EntityInputForm
        {
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Valid is the answer of ValidateFormItemValues, so a test can make a save fail at
            /// validation.
            /// </summary>
            public bool Valid = true;
            public string Code = string.Empty;

            public override void InitializeFormItemValues<T>(T initEntity)
            {
                base.InitializeFormItemValues(initEntity);
                // A null or non-Item entity leaves the code empty.
                this.Code = (initEntity as Item)?.Code ?? string.Empty;
            }

            public override bool ValidateFormItemValues()
            {
                this.Calls.Add("validate");
                return this.Valid;
            }

            public override void RetrieveFormItemValues<T>(T inputEntity)
            {
                this.Calls.Add("retrieve");
                ((Item)(object)inputEntity).Code = this.Code;
            }
        }

        private class Controller : EntityInputController<Item>
        {
            public Controller(Form form) : base(form)
            {
                this.ClientInfo = new ClientProcessInfo { ProgramId = "A160" };
            }

            public Form Input;

            /// <summary>
            /// Each core operation records what RetrieveFormItemValues wrote into the entity, then
            /// reports the entity back to the controller; creation passes true, modification false.
            /// </summary>
            protected override bool CreateCore(Item newEntity) { Input.Calls.Add("create:" + newEntity.Code); this.UpdateSavedEntity(newEntity, true); return true; }
            protected override bool ModifyCore(Item targetEntity) { Input.Calls.Add("modify:" + targetEntity.Code); this.UpdateSavedEntity(targetEntity, false); return true; }
            protected override bool EraseCore(Item targetEntity) { Input.Calls.Add("erase"); return true; }
            /// <summary>
            /// The locked entity is handed back so the controller can go on editing it.
            /// </summary>
            protected override bool LockCore(Item targetEntity) { Input.Calls.Add("lock"); this.UpdateLockedEntity(targetEntity); return true; }
            protected override bool UnlockCore(Item targetEntity) { Input.Calls.Add("unlock"); return true; }
            protected override bool ChangeCodeCore(Item targetEntity, string newCode) { return true; }
            public override bool EqualEntityKeys(Item entity1, Item entity2) { return entity1.Id == entity2.Id; }
            // No area is logged on in these tests: the save workflow is what they check, not the program levels.
            public override bool VerifyPermission(string permType, string programId) { return true; }
        }

        [Fact]
        public void NewEntityIsSavedOnlyAfterValidation()
        {
            using (var form = new Form())
            {
                var controller = new Controller(form) { Input = form };
                var saved = new List<string>();
                // ModifiedEntity is read when Saved fires, so the list gets the code that was
                // actually saved.
                controller.Saved += (s, e) => saved.Add(controller.ModifiedEntity.Code);
                controller.ChangeNew();
                Assert.Equal(LabelStateType.New, form.LabelState);

                form.Code = "A01";
                controller.BeginChanged();
                // With validation failing, the save stops after "validate": nothing is retrieved
                // or created and Saved is not raised.
                form.Valid = false;
                controller.Save();
                Assert.Equal(new[] { "validate" }, form.Calls);
                Assert.Empty(saved);

                form.Calls.Clear();
                form.Valid = true;
                // Validation passes this time, so retrieve copies "A01" into the entity before
                // CreateCore receives it.
                controller.Save();
                Assert.Equal(new[] { "validate", "retrieve", "create:A01" }, form.Calls);
                Assert.Equal(new[] { "A01" }, saved);
                // 登録の後は次の新規入力になる
                Assert.Equal(LabelStateType.New, form.LabelState);
                // The successful save clears the changed flag.
                Assert.False(controller.IsChanged);
            }
        }

        [Fact]
        public void EditingReferredEntityLocksModifiesAndUnlocks()
        {
            using (var form = new Form())
            {
                var controller = new Controller(form) { Input = form };
                // Activating the form with a selected entity fills it through
                // InitializeFormItemValues, so the form code becomes "B01" and the state becomes
                // Reference.
                controller.SelectedEntity = new Item { Id = 7, Code = "B01" };
                controller.ActiveInputForm();
                Assert.Equal(LabelStateType.Reference, form.LabelState);
                Assert.Equal("B01", form.Code);

                form.Code = "B02";
                // Starting a change moves the label state to Changed.
                controller.BeginChanged();
                Assert.Equal(LabelStateType.Changed, form.LabelState);
                controller.Save();

                // The lock is taken before validation and released only after the modification;
                // the selected entity then carries the saved code, and the state returns to
                // Reference.
                Assert.Equal(new[] { "lock", "validate", "retrieve", "modify:B02", "unlock" }, form.Calls);
                Assert.Equal(LabelStateType.Reference, form.LabelState);
                Assert.Equal("B02", controller.SelectedEntity.Code);
            }
        }
    }
}
