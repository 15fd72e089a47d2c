/*
 * Checks the weak delegate wrappers, the messenger's routing by event type or string token, the
 * static default messenger, and the escaping in LoginHelper's SQL commands. Each test registers
 * instance methods of the test object that append what they receive to _received, then compares
 * that list with the expected order of delivery.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.MVVMHelpers;
using Xunit;
using Messenger = EvvaRex.Modelos.Transaccional.Messaging.Messenger;

namespace EvvaRex.Tests.Transaccional
{
    public class MessagingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the list starts empty every time.
        /// </summary>
        private readonly List<string> _received = new List<string>();

        private void Recibir(string s) => _received.Add(s);

        private int Doble(int x) => x * 2;

        private void Escuchar(GenericMessage msg) => _received.Add(msg.IdDocumento);

        [Fact]
        public void A_weak_action_runs_on_its_live_owner_until_marked_for_deletion()
        {
            // The wrapper records the method's owner as Target.
            var action = new WeakAction<string>(Recibir);
            Assert.Same(this, action.Target);
            action.ExecuteWithObject("uno");
            // After this, Execute is ignored and IsAlive reports false.
            action.MarkForDeletion();
            action.Execute("dos");
            Assert.Equal(new[] { "uno" }, _received);
            Assert.False(action.IsAlive);
        }

        [Fact]
        public void A_weak_func_returns_the_result_or_the_default_once_deleted()
        {
            var func = new WeakFunc<int, int>(Doble);
            Assert.Equal(8, func.ExecuteWithObject(4));
            // Once deleted, Execute returns default(int), 0, instead of 8.
            func.MarkForDeletion();
            Assert.Equal(0, func.Execute(4));
        }

        [Fact]
        public void A_generic_message_reaches_the_recipients_of_its_event_or_token_only()
        {
            var messenger = new Messenger();
            // The same handler is registered twice, once under an event type and once under a
            // string token.
            messenger.Register<GenericMessage>(this, MsgEventTypes.BRPedido, Escuchar);
            messenger.Register<GenericMessage>(this, "tab-1", Escuchar);

            // D2 is sent under another event type and D4 under another token, so only D1 and D3
            // arrive, in the order they were sent.
            messenger.Send(new GenericMessage(MsgEventTypes.BRPedido, "D1"), MsgEventTypes.BRPedido, DifundirAOtrasSessiones.No, null);
            messenger.Send(new GenericMessage(MsgEventTypes.BRPedido, "D2"), MsgEventTypes.ItemCreado, DifundirAOtrasSessiones.No, null);
            messenger.Send(new GenericMessage(MsgEventTypes.BRPedido, "D3"), "tab-1", DifundirAOtrasSessiones.No, null);
            messenger.Send(new GenericMessage(MsgEventTypes.BRPedido, "D4"), "tab-2", DifundirAOtrasSessiones.No, null);
            Assert.Equal(new[] { "D1", "D3" }, _received);
        }

        [Fact]
        public void The_static_default_messenger_delivers_through_the_default_instance()
        {
            Messenger.Default.Register<GenericMessage>(this, MsgEventTypes.ExportToExcel, Escuchar);
            DefaultMessenger.Messenger.Send(new GenericMessage(MsgEventTypes.ExportToExcel, "D5"), MsgEventTypes.ExportToExcel);
            // Messenger.Default is shared by every test, so the registration is removed before the
            // assertion.
            Messenger.Default.Unregister(this);
            Assert.Equal(new[] { "D5" }, _received);
        }

        [Fact]
        public void Login_commands_escape_the_names_they_embed()
        {
            // The names carry a single quote or a closing bracket to exercise both T-SQL quoting
            // rules.
            var cx = new DebugConnection("n", "o'neil", "p'w", "srv", "db]x", "arch]y");
            var crear = LoginHelper.CreateLoginCommand(cx);
            // Inside string literals, single quotes are doubled.
            Assert.Contains("@loginame = 'o''neil', @passwd = 'p''w'", crear);
            var quitar = LoginHelper.RemoveloginCommand(cx);
            // Inside bracketed identifiers, a closing bracket is doubled.
            Assert.Contains("USE [arch]]y]", quitar);
            Assert.Contains("USE [db]]x]", quitar);
            Assert.DoesNotContain("'o'neil'", quitar);
        }
    }
}
