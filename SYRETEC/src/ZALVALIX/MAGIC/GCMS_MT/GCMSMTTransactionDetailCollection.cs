/*
 * Keeps GCMSMTTransactionDetail items in a BindingList, which raises change notifications whenever
 * items are added, removed or replaced.
 */
using System.ComponentModel;
using System.Net.Sockets;
using SYRETEC.ZALVALIX.MAGIC.GCMS_MT;
namespace SYRETEC.ZALVALIX.MAGIC.GCMS_MT
{
   public class GCMSMTTransactionDetailCollection : BindingList<GCMSMTTransactionDetail>
   {
      public GCMSMTTransactionDetailCollection()
      {
      }
   }
}
