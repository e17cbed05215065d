/*
 * Hooks the fee screens into the menu: re-downloading pending e-receipts from the local
 * ElecReceipt table, and paying the fees the signer selected on the server, either by eATM or by
 * credit card. Each action first requires a certificate login through CheckLogin.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DalvaTec.DB;
using DalvaTec.Util;
using Fees;
using Fees.EATM;
using Fees.S080FeeServices;
using FeesReview;
using syvebex.s050.common.vo;

namespace TreeMenu
{
    public partial class HelpForm
    {
        /// <summary>
        /// 規費：電子收據(重新下載未完成的電子收據)、規費繳納(eATM / 信用卡)
        /// </summary>
        private void AddFeeFunctions()
        {
            // ElecRecDL already exists under Fee from the designer, so only its action is
            // registered here. The two payment nodes are added under the Fee node, which is found
            // by its key.
            menuActions["ElecRecDL"] = OpenElecRecDL;
            treeMenu.Nodes["Fee"].Nodes.Add("EATMPay", "eATM繳費");
            treeMenu.Nodes["Fee"].Nodes.Add("CreditCardPay", "信用卡繳費");
            menuActions["EATMPay"] = () => OpenFeesPayment(true);
            menuActions["CreditCardPay"] = () => OpenFeesPayment(false);
        }

        /// <summary>
        /// 電子收據下載-重新下載 ElecReceipt 中尚未完成的電子收據
        /// </summary>
        private void OpenElecRecDL()
        {
            if (!CheckLogin())
            {
                return;
            }
            using (UC045_F04_01_SC03 form = new UC045_F04_01_SC03())
            {
                form.ithisFunction = (int)Util_Common.FunctionID.Fee_ElecRecDL;
                form.docTable = DBUtility.QueryTable("SELECT RECEIPT_NO AS receiptNo, RDC_ISSUE_NO AS rdcIssueNo, GIVE_DATE AS giveDate, CASE_NO AS caseNo FROM ElecReceipt WHERE ISCompleted=false");
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 規費繳納(Fee_FeesPayment)：登入者於 S080 選取的規費，以 eATM(帳單與金額) 或信用卡(付款頁 KEY) 繳納
        /// </summary>
        private void OpenFeesPayment(bool byEATM)
        {
            if (!CheckLogin())
            {
                return;
            }
            string uid = Signer.LoginSigner.Id;
            // The service stays open until the review dialog closes, because the dialogs run
            // inside its using block.
            using (S080FeeService service = new S080FeeService())
            {
                Fee[] fees = service.getSelectedFee(uid);
                // A null or empty selection stops here, before any bill is requested.
                if (fees == null || fees.Length == 0)
                {
                    Util_Comm_function.fShowMessageBox("info", "目前無選取待繳的規費", "規費繳納");
                    return;
                }
                // Every selected fee must carry a receivableFeeId, because .Value is read.
                int[] feeIds = fees.Select(f => f.receivableFeeId.Value).ToArray();
                if (byEATM)
                {
                    BillMsg bill = service.doEATM(uid, feeIds);
                    using (EATMReview review = new EATMReview())
                    {
                        // The amount is the sum of the balances, with a null balance counted as
                        // zero: balances of 300, none and 200 give 500.
                        review.RequestForm = new EATMRequestForm { BillNo = bill.billNo, PayAmt = fees.Sum(f => f.receivableBalance ?? 0) };
                        review.EPay2TcbBank();
                        review.ShowDialog(this);
                    }
                }
                else
                {
                    BillMsg bill = service.doFeePay(uid, feeIds);
                    using (CreditCardReview review = new CreditCardReview(bill.key, bill.msg))
                    {
                        review.ShowDialog(this);
                    }
                }
            }
        }
    }
}
