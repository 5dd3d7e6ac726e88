/*
 * Returns a fixed XML layout for a landscape A4 invoice form. It sets page settings, named row,
 * column, color and pen types, and the header, body and footer items that refer to those types by
 * name. The method takes no input, keeps no state and returns the same literal on every call.
 * Header items with empty row and column are placed by left and top offsets. Items with a row and
 * column name fill cells of the declared grid.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票設計
    /// </summary>
    internal class OutputDesign
    {
        /// <summary>
        /// 帳票設計
        /// </summary>
        public static string GetOutputDesign()
        {
            // In this verbatim literal each doubled quote stands for one quote, so any new
            // attribute must be written the same way. Column widths add to 1071 + 6 × 357 = 3213.
            // The seller block (1785 + 1428), the Page item (2913 + 300) and the right edge of the
            // form all end at 3213. Header lines step down by 51, which is the row height, for
            // example 96, 147, 198. Column1 is 1071 wide, which is 3 × 357, and the tax breakdown
            // splits it into three cells with left values of 0, 1/3 and 2/3.
            return @"<?xml version=""1.0"" encoding=""UTF-8""?>
<OutputDesign name=""電子インボイス"">
  <PageSettings>
    <PaperSize>A4</PaperSize>
    <Landscape>true</Landscape>
    <GraphicsUnit>Document</GraphicsUnit>
    <Margin left=""150"" right=""100"" top=""150"" bottom=""100"" />
    <HeaderHeight>1122</HeaderHeight>
    <FooterHeight>51</FooterHeight>
    <SectionCount>1</SectionCount>
    <Padding left=""6"" right=""6"" top=""0"" bottom=""0"" />
    <LineInterval>4</LineInterval>
    <AutoSize style=""All"" minWidth=""0"">True</AutoSize>
    <RowBase>False</RowBase>
    <Frame outerFramePenType=""境界線"" innerFramePenType=""境界線"">GridAndOutline</Frame>
    <BaseFont name=""ＭＳ ゴシック"" size=""10"" />
  </PageSettings>
  <TypeDeclarations>
    <RowTypes>
      <RowType name=""Caption"" height=""51"" kind=""Caption"" />
      <RowType name=""Detail"" height=""51"" kind=""Details"" />
      <RowType name=""DetailHeader"" height=""51"" kind=""Details"" default=""True"" />
      <RowType name=""TaxBreakdownCaption"" height=""51"" kind=""Details"" />
      <RowType name=""TaxBreakdown"" height=""51"" kind=""Details"" />
    </RowTypes>
    <ColumnTypes>
      <ColumnType name=""Column1"" width=""1071"" />
      <ColumnType name=""Column2"" width=""357"" />
      <ColumnType name=""Column3"" width=""357"" />
      <ColumnType name=""Column4"" width=""357"" />
      <ColumnType name=""Column5"" width=""357"" />
      <ColumnType name=""Column6"" width=""357"" />
      <ColumnType name=""Column7"" width=""357"" />
    </ColumnTypes>
    <ColorTypes>
      <ColorType name=""タイトル"" foreColor=""Black"" />
      <ColorType name=""ヘッダー・フッター"" foreColor=""Black"" />
      <ColorType name=""見出し"" foreColor=""Blue"" />
      <ColorType name=""明細"" foreColor=""Black"" />
      <ColorType name=""明細(参考金額)"" foreColor=""Red"" />
      <ColorType name=""合計"" foreColor=""Maroon"" />
    </ColorTypes>
    <PenTypes>
      <PenType name=""境界線"" color=""Blue"" />
      <PenType name=""タイトル下線"" color=""Blue"" />
    </PenTypes>
  </TypeDeclarations>
  <OutputItems>
    <HeaderItems>
      <HeaderItem row="""" column="""" name=""Page"" type=""BuildInItem"" dockH=""Far"" dockV=""Near"" left=""2913"" width=""300"" height=""96"" alignH=""Far"" color=""ヘッダー・フッター"" />
      <HeaderItem row="""" column="""" name=""Title"" type=""BusinessValue"" left=""228"" top=""96"" width=""1200"" height=""96"" borderBottom=""Single"" alignH=""Center"" fontSize=""16"" color=""タイトル"" pen=""タイトル下線"" />
      <HeaderItem row="""" column="""" name=""InvoiceNumberCaption"" type=""FixText"" fixText=""請求書固有番号"" left=""1785"" top=""96"" width=""357"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderTop=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceNumber"" type=""BusinessValue"" left=""2142"" top=""96"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceIssueDateCaption"" type=""FixText"" fixText=""請求書発行日"" left=""1785"" top=""147"" width=""357"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceIssueDate"" type=""BusinessValue"" left=""2142"" top=""147"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceCurrencyCaption"" type=""FixText"" fixText=""通貨"" left=""1785"" top=""198"" width=""357"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceCurrency"" type=""BusinessValue"" left=""2142"" top=""198"" width=""714"" height=""51"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerCaption"" type=""FixText"" fixText=""買い手"" top=""306"" width=""1428"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerCaption"" type=""FixText"" fixText=""売り手"" left=""1785"" top=""306"" width=""1428"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerLine1"" type=""BusinessValue"" top=""357"" width=""1428"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine1"" type=""BusinessValue"" left=""1785"" top=""357"" width=""1428"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerLine2"" type=""BusinessValue"" top=""408"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine2"" type=""BusinessValue"" left=""1785"" top=""408"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerLine3"" type=""BusinessValue"" top=""459"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine3"" type=""BusinessValue"" left=""1785"" top=""459"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerLine4"" type=""BusinessValue"" top=""510"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine4"" type=""BusinessValue"" left=""1785"" top=""510"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""BuyerLine5"" type=""BusinessValue"" top=""561"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine5"" type=""BusinessValue"" left=""1785"" top=""561"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""SellerLine6"" type=""BusinessValue"" left=""1785"" top=""612"" width=""1428"" height=""51"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""PayeeCaption"" type=""FixText"" fixText=""支払先"" top=""663"" width=""357"" height=""51"" paddingLeft=""3"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Near"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""Payee"" type=""BusinessValue"" left=""357"" top=""663"" width=""1071"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameCaption"" type=""FixText"" fixText=""支払条件等"" left=""1785"" top=""714"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementCaption"" type=""FixText"" fixText=""金額、日付等"" left=""2499"" top=""714"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""TotalAmountWithTaxCaption"" type=""FixText"" fixText=""今回御買上額"" top=""765"" width=""357"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""PaidAmountCaption"" type=""FixText"" fixText=""支払済金額"" left=""357"" top=""765"" width=""357"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""AmountDueForPaymentCaption"" type=""FixText"" fixText=""差引請求金額"" left=""714"" top=""765"" width=""357"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""PaymentDueDateCaption"" type=""FixText"" fixText=""支払期日"" left=""1251"" top=""765"" width=""357"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameLine1"" type=""BusinessValue"" left=""1785"" top=""765"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementLine1"" type=""BusinessValue"" left=""2499"" top=""765"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""TotalAmountWithTax"" type=""BusinessValue"" top=""816"" width=""357"" height=""51"" paddingRight=""3"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Far"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""PaidAmount"" type=""BusinessValue"" left=""357"" top=""816"" width=""357"" height=""51"" paddingRight=""3"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Far"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""AmountDueForPayment"" type=""BusinessValue"" left=""714"" top=""816"" width=""357"" height=""51"" paddingRight=""3"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Far"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""PaymentDueDate"" type=""BusinessValue"" left=""1251"" top=""816"" width=""357"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Center"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameLine2"" type=""BusinessValue"" left=""1785"" top=""816"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementLine2"" type=""BusinessValue"" left=""2499"" top=""816"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameLine3"" type=""BusinessValue"" left=""1785"" top=""867"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementLine3"" type=""BusinessValue"" left=""2499"" top=""867"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""NoteCaption"" type=""FixText"" fixText=""請求書注釈"" top=""918"" width=""1608"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameLine4"" type=""BusinessValue"" left=""1785"" top=""918"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementLine4"" type=""BusinessValue"" left=""2499"" top=""918"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""InvoiceNote"" type=""BusinessValue"" top=""969"" width=""1608"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ContentNameLine5"" type=""BusinessValue"" left=""1785"" top=""969"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row="""" column="""" name=""ElementLine5"" type=""BusinessValue"" left=""2499"" top=""969"" width=""714"" height=""51"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column1"" name=""ProductNameCaption"" type=""FixText"" fixText=""商品名"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column2"" name=""QuantityCaption"" type=""FixText"" fixText=""数量"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column3"" name=""NetPriceCaption"" type=""FixText"" fixText=""単価"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column4"" name=""BeforeAdjustmentMoneyCaption"" type=""FixText"" fixText=""調整前金額"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column5"" name=""AdjustmentMoneyCaption"" type=""FixText"" fixText=""調整額"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column6"" name=""NetAmountCaption"" type=""FixText"" fixText=""明細金額"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
      <HeaderItem row=""Caption"" column=""Column7"" name=""TaxRateCaption"" type=""FixText"" fixText=""税率"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderTop=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Center"" color=""見出し"" pen=""境界線"" />
    </HeaderItems>
    <BodyItems>
      <BodyItem row=""Detail"" column=""Column1"" name=""ProductName"" type=""BusinessValue"" width=""1/1"" height=""1/1"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Near"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column2"" name=""Quantity"" type=""BusinessValue"" width=""1/1"" height=""1/1"" paddingRight=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" multiline=""True"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column3"" name=""NetPrice"" type=""BusinessValue"" width=""1/1"" height=""1/1"" paddingRight=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""タイトル"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column4"" name=""BeforeAdjustmentMoney"" type=""BusinessValue"" dockH=""Fill"" height=""1/1"" paddingRight=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column5"" name=""AdjustmentMoney"" type=""BusinessValue"" dockH=""Fill"" height=""1/1"" paddingRight=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column6"" name=""NetAmount"" type=""BusinessValue"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" paddingRight=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""Detail"" column=""Column7"" name=""TaxRate"" type=""BusinessValue"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column1"" name=""DetailHeader"" type=""BusinessValue"" width=""1/1"" height=""1/1"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Near"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column2"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column3"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""タイトル"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column4"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column5"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column6"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""DetailHeader"" column=""Column7"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column1"" name=""TaxRateBodyCaption"" type=""FixText"" fixText=""税率"" width=""1/3"" height=""1/1"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Center"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column1"" name=""TaxableAmountBodyCaption"" type=""FixText"" fixText=""課税対象額"" left=""1/3"" width=""1/3"" height=""1/1"" paddingLeft=""3"" borderBottom=""Single"" alignH=""Center"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column1"" name=""TaxAmountBodyCaption"" type=""FixText"" fixText=""消費税額"" left=""2/3"" width=""1/3"" height=""1/1"" borderBottom=""Single"" alignH=""Center"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column2"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column3"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column4"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column5"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column6"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdownCaption"" column=""Column7"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column1"" name=""TaxRate"" type=""BusinessValue"" width=""1/3"" height=""1/1"" paddingLeft=""3"" borderLeft=""Single"" borderBottom=""Single"" alignH=""Near"" fontName=""ＭＳ 明朝"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column1"" name=""TaxableAmount"" type=""BusinessValue"" left=""1/3"" width=""1/3"" height=""1/1"" paddingRight=""3"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""タイトル"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column1"" name=""TaxAmount"" type=""BusinessValue"" left=""2/3"" width=""1/3"" height=""1/1"" paddingRight=""3"" borderBottom=""Single"" alignH=""Far"" fontName=""ＭＳ 明朝"" color=""タイトル"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column2"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column3"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column4"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column5"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column6"" name=""Blank"" type=""Rectangle"" width=""1/1"" height=""1/1"" extendWidthKey=""CodeLength"" extendWidthPartner=""True"" borderLeft=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
      <BodyItem row=""TaxBreakdown"" column=""Column7"" name=""Blank"" type=""Rectangle"" dockH=""Fill"" height=""1/1"" borderLeft=""Single"" borderRight=""Single"" borderBottom=""Single"" color=""明細"" pen=""境界線"" />
    </BodyItems>
    <FooterItems>
      <FooterItem row="""" column="""" name=""OutputUserInfo"" type=""BuildInItem"" dockV=""Far"" width=""2496"" height=""51"" alignH=""Near"" color=""タイトル"" pen=""境界線"" />
      <FooterItem row="""" column="""" name=""PrintDateTime"" type=""BuildInItem"" dataType=""Date"" dockH=""Far"" dockV=""Far"" left=""2658"" width=""555"" height=""51"" alignH=""Far"" color=""ヘッダー・フッター"" />
    </FooterItems>
  </OutputItems>
</OutputDesign>";
        }
    }
}
