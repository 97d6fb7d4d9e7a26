/*
 * Declares paid and invoiced contracts for Adm and Cup orders, each carrying an order Guid, an int
 * order id and a creator id. Only the paid variants add a payment type id. The Adm and Cup
 * versions have identical members but are separate interfaces, so one cannot stand in for the
 * other.
 */
using System;

namespace RENTELIO.Events.OrderData
{
    public interface AdmOrderPaidEvent
    {
        Guid OrderUi { get; }
        int OrderId { get; }
        int CreatedById { get; }
        int PaymentTypeId { get; }
    };

    public interface AdmOrderInvoicedEvent
    {
        Guid OrderUi { get; }
        int OrderId { get; }
        int CreatedById { get; }
    }

    public interface CupOrderPaidEvent
    {
        Guid OrderUi { get; }

        int OrderId { get; }

        int CreatedById { get; }

        int PaymentTypeId { get; }
    };

    public interface CupOrderInvoicedEvent
    {
        Guid OrderUi { get; }

        int OrderId { get; }

        int CreatedById { get; }
    }
}
