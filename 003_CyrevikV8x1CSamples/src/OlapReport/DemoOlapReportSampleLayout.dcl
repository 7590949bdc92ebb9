<?xml version="1.0" encoding="utf-8"?>
<XSerializer type="GarteTo.Olap.DataCubeSettings" id="1">
  <DataCubeLayout type="GarteTo.Olap.DataCubeLayout" id="2">
    <Facts type="GarteTo.Olap.FieldsCollection" id="3">
      <Item id="4" type="GarteTo.Olap.Field" Caption="Количество" Expression="Количество" DisplayExpression="">
        <Groups type="System.Collections.Hashtable" id="5" />
      </Item>
    </Facts>
    <InactiveFields type="GarteTo.Olap.FieldsCollection" id="6">
      <Item id="7" type="GarteTo.Olap.Field" Caption="Сумма документа" Expression="СуммаДокумента" DisplayExpression="">
        <Groups type="System.Collections.Hashtable" id="8" />
      </Item>
    </InactiveFields>
    <XDimensions type="GarteTo.Olap.FieldsCollection" id="9">
      <Item id="10" type="GarteTo.Olap.Field" Caption="Статус заказа" Expression="СтатусДокумента" DisplayExpression="">
        <Groups type="System.Collections.Hashtable" id="11" />
      </Item>
    </XDimensions>
    <YDimensions type="GarteTo.Olap.FieldsCollection" id="12">
      <Item id="13" type="GarteTo.Olap.Field" Caption="Контрагент" Expression="Контрагент" DisplayExpression="">
        <Groups type="System.Collections.Hashtable" id="14" />
      </Item>
      <Item id="15" type="GarteTo.Olap.Field" Caption="Номенклатура" Expression="Номенклатура" DisplayExpression="">
        <Groups type="System.Collections.Hashtable" id="16" />
      </Item>
    </YDimensions>
  </DataCubeLayout>
  <StyleSheet type="GarteTo.Olap.StyleSheet" id="17" Name="">
    <MainTotalStyle type="GarteTo.Olap.CellStyle" id="18" />
    <OddRowFactStyle type="GarteTo.Olap.CellStyle" id="19" />
    <TableCaptionStyle type="GarteTo.Olap.CellStyle" id="20" />
    <FactBorder type="GarteTo.Olap.CellBorder" id="21" />
    <YDimensionStyle type="GarteTo.Olap.CellStyle" id="22" />
    <EvenRowFactStyle type="GarteTo.Olap.CellStyle" id="23" />
    <FieldCaptionStyle type="GarteTo.Olap.CellStyle" id="24" />
    <ActiveCellStyle type="GarteTo.Olap.CellStyle" id="25" ForeColor="White" BackColor="Black" />
    <GroupTotalStyle type="GarteTo.Olap.CellStyle" id="26" />
    <TotalStyle type="GarteTo.Olap.CellStyle" id="27" />
    <XDimensionStyle type="GarteTo.Olap.CellStyle" id="28" />
  </StyleSheet>
</XSerializer>