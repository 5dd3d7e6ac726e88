/*
 * Holds the per-tax-rate purchase figures for the S7400 voucher tab output and defines the view
 * document that carries a list of BES7400 results and reports constraint failures. The entity is a
 * plain property bag with no validation or computation, and its read-only UchiSyohizeiTo mirrors
 * SyohizeiTo. The document exposes Result as a freely settable list and forwards failures to
 * FailedWithConstraint subscribers.
 */
namespace TORMETO.Pelrinix.Client.Report.S7400 {
    using System;
    using System.Collections.Generic;
    using TORMETO.Pelrinix.Common;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.OutputTools;
    using TORMETO.ClientTemplates;
    using TORMETO.Pelrinix.BusinessEntity;

    /// <summary>
    /// S7400証憑タブ出力のヘッダ部を表現します。
    /// </summary>
    public class S7400ZeiritsuUchiwakeOutputEntity {
        /// <summary>
        /// Like the other backing fields, this stays 0 until its setter runs, so unset rows report
        /// zero amounts.
        /// </summary>
        private decimal m_ShireZeiRitsu;
        /// <summary>
        /// 仕入税率を取得、設定します。
        /// </summary>
        public decimal ShireZeiRitsu {
            get {
                return m_ShireZeiRitsu;
            }
            set {
                m_ShireZeiRitsu = value;
            }
        }

        /// <summary>
        /// Holds default(TaxKind) until ShireZeiSyubetsu is assigned.
        /// </summary>
        private TaxKind m_ShireZeiSyubetsu;
        /// <summary>
        ///　仕入税課税区分を取得、設定します。
        /// </summary>
        public TaxKind ShireZeiSyubetsu {
            get {
                return m_ShireZeiSyubetsu;
            }
            set {
                m_ShireZeiSyubetsu = value;
            }
        }

        private decimal m_Shiredaka;
        /// <summary>
        ///　仕入高を取得、設定します。
        /// </summary>
        public decimal Shiredaka {
            get {
                return m_Shiredaka;
            }
            set {
                m_Shiredaka = value;
            }
        }

        private decimal m_SyohizeiTo;
        /// <summary>
        /// 消費税額を取得、設定します。
        /// </summary>
        public decimal SyohizeiTo {
            get {
                return m_SyohizeiTo;
            }
            set {
                m_SyohizeiTo = value;
            }
        }
        /// <summary>
        /// 内消費税を取得します。
        /// </summary>
        public decimal UchiSyohizeiTo {
            // This has no backing field of its own and returns SyohizeiTo, so setting SyohizeiTo
            // to 120 makes this read 120 as well.
            get {
                return SyohizeiTo;
            }
        }

        private decimal m_ZeikomiShire;
        /// <summary>
        /// 税込仕入を取得、設定します。
        /// </summary>
        public decimal ZeikomiShire {
            get {
                return m_ZeikomiShire;
            }
            set {
                m_ZeikomiShire = value;
            }
        }
    }
    /// <summary>
    /// S7400証憑タブを出力するためのドキュメントを表現します。
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BES7400>> {
        /// <summary>
        /// This is raised only from Failure, with this document as the sender.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public override void InitializeView() {
            // Adds nothing beyond the base initialization.
            base.InitializeView();
        }

        /// <summary>
        /// This stays null until a caller assigns it, because nothing in this class fills it.
        /// </summary>
        public List<BES7400> Result {
            get;
            set;
        }

        /// <summary>
        /// Raises FailedWithConstraint with the failed result wrapped in PelrinixReportEventArgs; when
        /// no handler is attached the failure is dropped with no other signal.
        /// </summary>
        public void Failure( BusinessEntityResult<List<BES7400>> result ) {
            if ( this.FailedWithConstraint != null ) {
                this.FailedWithConstraint( this, new PelrinixReportEventArgs { Result = result } );
            }
        }
    }
}
