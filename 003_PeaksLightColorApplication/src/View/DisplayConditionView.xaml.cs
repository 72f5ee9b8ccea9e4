/*
 * Lets the user choose which display items appear and in what order, together with an auto-naming
 * pattern, an auto number and a display language. Two source ListBoxes, lstDispColor and
 * lstDataAttribute, show ComboValue<string> collections taken from their DataContexts.
 * listSettingData holds the chosen item texts as plain strings. Moving right removes an entry from
 * a source collection and appends its text; moving left finds the text again through translated
 * dictionary values and reinserts it in key order. The top, up, down and bottom buttons reorder
 * listSettingData by index, and each edit is compared with the values MainWindow.MainInstance
 * holds, recolored and reported through MarkingEditPoint until OK sends everything back through
 * ReceiveParameter.
 */
using Peaks_LightColorApplication.ViewModel;
using Peaks_LightColorApplication.ViewModel.ComboBoxSelection;
using Peaks_LightColorApplication.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// 表示条件設定
    /// </summary>
    public partial class DisplayConditionView : UserControl
    {
		#region Fields
        /// <summary>
        /// Replaced by a new SelectedItemList on every GetSelectedListBox call and then appended to
        /// selectedItemLst; the loop variable of the same name in RefreshLangListItemData shadows
        /// it.
        /// </summary>
        private SelectedItemList selectedItemList;

        /// <summary>
        /// Static, so its records are shared by every instance of this view. Each
        /// GetSelectedListBox call adds one record holding the source list, its tab index and the
        /// positions of the selected entries. RefreshLangListItemData replays all of them in order
        /// to rebuild listSettingData.
        /// </summary>
        private static List<SelectedItemList> selectedItemLst = new List<SelectedItemList>();

		#endregion

        /// <summary>
        /// The values 0, 1 and 2 are compared with tabControlWindow.SelectedIndex and with the
        /// saved SelectedParentListIndex, so their order decides which list a tab maps to.
        /// </summary>
        private enum ActiveTab
        {
            COLORSPACE,
            MESCOND,
            DATAATTRI
        };
        #region Events

        /// <summary>
        /// イベントハンドラ
        /// </summary>
        public event ConnectDiplayEventHandler ConnectDisplayEvent;

        /// <summary>
        /// 表示言語変更チェック用 
        /// </summary>
        private object parent = new object();
        #endregion
        #region Creator
        public DisplayConditionView()
        {
            this.InitializeComponent();
            // MainWindow.MainInstance must already be set when this control is built, because the
            // subscription reads it with no null check; from then on each ControlSettingEvent
            // reaches IsControlEnable.
            MainWindow.MainInstance.ControlSettingEvent += new ControlSettingEventHandler(IsControlEnable);
            if (ColorSpacetab != null)
            {
                // The color space tab starts with the highlight color that its
                // PreviewMouseLeftButtonDown handler gives the active tab.
                this.ColorSpacetab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            }
        }

        #endregion
        #region Public Method

        /// <summary>
        /// 表示条件を初期化
        /// </summary>
        public void InitializeData()
        {
            // Reloads all three lists from the saved display items, then puts the auto number,
            // language and pattern back to MainWindow's values and clears every edit mark; nothing
            // happens while MainInstance is null.
            if (MainWindow.MainInstance != null)
            {
                RefreshListItemData();
                SetAutoNumber(MainWindow.MainInstance.AutoNumber);
                SetLanguage(MainWindow.MainInstance.DispLanguage);
                SetAutoNaming(MainWindow.MainInstance.AutoNumberName);
                ClearLabelColor();
            }
        }


        /// <summary>
        /// 表示条件を初期化
        /// </summary>
        public void ResetData()
        {
            // Same as InitializeData except that the lists are left as they are; only the
            // single-value controls and the edit marks are reset.
            if (MainWindow.MainInstance != null)
            {
                SetAutoNumber(MainWindow.MainInstance.AutoNumber);
                SetLanguage(MainWindow.MainInstance.DispLanguage);
                SetAutoNaming(MainWindow.MainInstance.AutoNumberName);
                ClearLabelColor();
            }
        }

        /// <summary>
        /// 降順比較値返却
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int ComparValue(int x, int y)
        {
            // Comparison for List.Sort that orders from high to low, e.g. 1, 4, 2 becomes 4, 2, 1;
            // removing by index in that order keeps the positions still waiting to be removed
            // valid.
            return y.CompareTo(x);
        }


        /// <summary>
        /// コンボボックス表示更新
        /// </summary>
        /// <param name="langChangedEventSubscribe"></param>
        private void ComboBoxRefresh(object langChangedEventSubscribe)
        {
            // Passes straight through to RefreshLangListItemData; the argument is not read.
            RefreshLangListItemData();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 表示条件一覧設定リスト更新
        /// </summary>
        private void RefreshListItemData()
        {
            // The chosen list is cleared first so the saved names are not appended to a previous
            // set.
            listSettingData.Items.Clear();
            // The saved selection index goes to DefaultItems on the source lists, which refills
            // their collections before the saved names are taken back out of them.
            int selIndex = MainWindow.MainInstance.GetDisplayItemsObj().GetCsLsSelected();
            SelectedItemsData<ListDisplayColor>(selIndex);
            // The ListMeasCond branch of SelectedItemsData is empty, so this call changes nothing.
            SelectedItemsData<ListMeasCond>(selIndex);
            SelectedItemsData<ListDataAttribute>(selIndex);

            List<string> settingsData = MainWindow.MainInstance.GetDisplayItemsObj().GetItemsNameList();
            foreach (string data in settingsData)
            {
                listSettingData.Items.Add(data);
            }
            // SelectAll followed by a walk over SelectedItems visits every entry; each saved name
            // is removed from both source lists so an item shows on one side only, and UnselectAll
            // then drops the temporary selection.
            listSettingData.SelectAll();
            if (listSettingData.SelectedItems != null)
            {
                foreach (string item in listSettingData.SelectedItems)
                {
                    DeleteItemDataFromString(item, this.lstDispColor);
                    DeleteItemDataFromString(item, this.lstDataAttribute);
                }
                listSettingData.UnselectAll();
            }
        }

        /// <summary>
        /// Languageの一覧表示を更新
        /// </summary>
        private void RefreshLangListItemData()
        {
            // Any exception stops the rebuild silently, leaving the entries added up to that
            // point.
            try
            {
                List<List<string>> langItemsData = new List<List<string>>();
                // Rebuilds the chosen list from every recorded move in recording order, looking
                // each saved position up in a freshly filled default list so the texts come out in
                // the current language.
                listSettingData.Items.Clear();
                foreach (SelectedItemList selectedItemList in selectedItemLst)
                {
                    langItemsData.Add(GetNewLangValues(selectedItemList));
                }
                foreach (List<string> comboList in langItemsData)
                {
                    foreach (string comboData in comboList)
                    {
                        listSettingData.Items.Add(comboData);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///　新しい言語のリスト取得
        /// </summary>
        /// <param name="selectedItemList"></param>
        /// <returns></returns>
        private List<string> GetNewLangValues(SelectedItemList selectedItemList)
        {
            // Each branch builds a new list, fills it with DefaultItems(0) and reads ComboData at
            // every saved child position; a position outside that list, such as -1 from a failed
            // IndexOf, throws and ends the caller's rebuild.
            List<string> langData = new List<string>();

            // The tab index saved for each move selects the list kind. Index 1, the Data Attribute
            // tab, matches the MESCOND case and so reads its text from a ListDataAttribute.
            switch (selectedItemList.SelectedParentListIndex)
            {
                case (int)ActiveTab.MESCOND:
                    {
                        ListDataAttribute dataAttributeList = new ListDataAttribute();
                        dataAttributeList.DefaultItems(0);

                        ObservableCollection<ComboValue<string>> newComboCollect = dataAttributeList.ItemsData;
                        foreach (int index in selectedItemList.SelectedChildIndex)
                        {
                            langData.Add(newComboCollect[index].ComboData.ToString());
                        }
                    }
                    break;
                case (int)ActiveTab.DATAATTRI:
                    {
                        ListDataAttribute dataAttribute = new ListDataAttribute();
                        dataAttribute.DefaultItems(0);

                        ObservableCollection<ComboValue<string>> newComboCollect = dataAttribute.ItemsData;
                        foreach (int index in selectedItemList.SelectedChildIndex)
                        {
                            langData.Add(newComboCollect[index].ComboData.ToString());
                        }
                    }
                    break;
                // Tab index 0, and any other value such as the -1 that GetSelectedListBox can
                // record, reads from ListDisplayColor.
                default:
                    {
                        ListDisplayColor colorList = new ListDisplayColor();
                        colorList.DefaultItems(0);

                        ObservableCollection<ComboValue<string>> newComboCollect = colorList.ItemsData;
                        foreach (int index in selectedItemList.SelectedChildIndex)
                        {
                            langData.Add(newComboCollect[index].ComboData.ToString());
                        }
                    }
                    break;
            }

            return langData;
        }

        /// <summary>
        /// 表示条件のリスト
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sel"></param>
        private void SelectedItemsData<T>(int sel)
        {
            // Chooses the ListBox by the type argument alone and casts that ListBox's DataContext
            // to the same type, so the DataContext must hold the matching list class.
            object conListObj = null;
            if (typeof(T).Equals(typeof(ListDisplayColor)))
            {
                conListObj = lstDispColor.DataContext;
                ((ListDisplayColor)conListObj).DefaultItems(sel);
                // ItemsSource is set again after DefaultItems so the ListBox shows ItemsData as it
                // stands after the refill.
                lstDispColor.ItemsSource = ((ListDisplayColor)conListObj).ItemsData;
            }
            else if (typeof(T).Equals(typeof(ListMeasCond)))
            {
            }
            else
            {
                // Every type other than ListDisplayColor and ListMeasCond lands here and is
                // handled as ListDataAttribute.
                conListObj = lstDataAttribute.DataContext;
                ((ListDataAttribute)conListObj).DefaultItems(sel);
                lstDataAttribute.ItemsSource = ((ListDataAttribute)conListObj).ItemsData;
            }
        }

        /// <summary>
        /// 表示条件画面言語変更
        /// </summary>
        public void ChangeDispCondiViewLang()
        {
            // Asks the auto-naming combo box's data object to refresh its entries;
            // cboAutoNaming.DataContext must be a ComboColorDisplayTypeData or the cast throws.
            object langChangedEventSubscribe = new object();
            ((ComboColorDisplayTypeData)cboAutoNaming.DataContext).ComboBoxRefresh(langChangedEventSubscribe);

        }

        /// <summary>
        /// グリッドロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 指定列のリストボックス
        /// </summary>
        /// <returns></returns>
        private ListBox GetSelectedListBox()
        {
            // Besides returning the source ListBox for the active tab, this appends a record of
            // its current selection to selectedItemLst, so MoveLeftData and the tab loops in
            // RemoveAllBtn_Click and CancelBtn_Click add records too.
            int selectedIndex = this.tabControlWindow.SelectedIndex;
            selectedItemList = new SelectedItemList();
            ListBox retControl = null;
            if (selectedIndex == -1)
            {
                // The tab moves to the first page, but selectedIndex keeps -1, so this call still
                // takes the default branch and records -1 as the parent index.
                this.tabControlWindow.SelectedIndex = 0;
            }
            ObservableCollection<ComboValue<string>> comboCollect;
            switch (selectedIndex)
            {
                // Tab 1 maps to lstDataAttribute; tab 0, tab 2 and -1 all map to lstDispColor.
                case (int)ActiveTab.MESCOND:
                    retControl = lstDataAttribute;
                    break;
                default:
                    retControl = lstDispColor;
                    break;
            }

            // Positions are read before the caller removes anything, so they refer to the
            // collection as it is at this moment.
            comboCollect = GetStockDataList(retControl);
            GetIndexFromGeneric(comboCollect, retControl, selectedItemList);

            selectedItemList.SelectedParentList = retControl;
            selectedItemList.SelectedParentListIndex = selectedIndex;
            selectedItemLst.Add(selectedItemList);
            return retControl;
        }

        /// <summary>
        /// 選択インデックス取得
        /// </summary>
        /// <param name="comboCollect"></param>
        /// <param name="retControl"></param>
        /// <param name="selectedItemList"></param>
        private void GetIndexFromGeneric(
            ObservableCollection<ComboValue<string>> comboCollect,
            ListBox retControl,
            SelectedItemList selectedItemList)
        {
            // Each selected entry is located with IndexOf in the collection behind the list, and
            // an entry not found there records -1; the positions follow the order of SelectedItems
            // rather than list order.
            IList selectedItems = retControl.SelectedItems;
            foreach (object selectedItem in selectedItems)
            {
                selectedItemList.SelectedChildIndex.Add(
                    comboCollect.IndexOf(
                    (ComboValue<string>)selectedItem
                        )
                    );
            }
        }

        /// <summary>
        /// >Buttonイベント処理(固有処理要素あり)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveRigthBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every step runs inside the try, so a failure anywhere, GetSelectedListBox
                // included, ends the move silently.
                ListBox listMeasTarget = GetSelectedListBox();
                IList selectedItems = listMeasTarget.SelectedItems;
                List<ComboValue<string>> selectedDataItems = new List<ComboValue<string>>();

                // The edit mark is set before the move and only when at least one source entry is
                // selected; it is keyed by the SelectedItem control's name, the same key
                // ClearLabelColor clears.
                if (0 < selectedItems.Count)
                {
                    this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
                }
                // Texts are appended to the end of listSettingData in SelectedItems order; entries
                // whose ComboData is null are skipped and stay in the source list.
                foreach (object selItem in selectedItems)
                {
                    string selectedText = ((ComboValue<string>)selItem).ComboData;
                    if (selectedText != null)
                    {
                        listSettingData.Items.Add(selectedText);

                        selectedDataItems.Add((ComboValue<string>)selItem);
                    }
                }
                // Removal happens in a second loop because removing entries from the bound
                // collection would change SelectedItems while the first loop is still walking it.
                foreach (ComboValue<string> item in selectedDataItems)
                {
                    DeleteItemData(item, listMeasTarget);
                }
                listMeasTarget.SelectedItems.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 左移動ボタンは複数列で共通の処理を行うため下位メソッドを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveLeftBtn_Click(object sender, RoutedEventArgs e)
        {
            MoveLeftData();
        }

        /// <summary>
        /// 左移動処理
        /// </summary>
        private void MoveLeftData()
        {
            // Appends a record of the active tab's source selection to selectedItemLst before any
            // text moves back.
            ListBox listMeasTarget = GetSelectedListBox();
            IList leftSelectedItems = listSettingData.SelectedItems;
            if (0 < leftSelectedItems.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }
            // The names are copied first because MoveItemData removes each one from
            // listSettingData, which changes leftSelectedItems during the walk.
            List<string> selectedItemNames = new List<string>();
            foreach (object selectedField in leftSelectedItems)
            {
                selectedItemNames.Add(selectedField.ToString());
            }
            foreach (string selItem in selectedItemNames)
            {
                // Each name is offered to both source lists; a list takes it only when one of its
                // own translated dictionary values equals the name, and a name no list takes stays
                // in listSettingData.
                MoveItemData(selItem, lstDispColor);
                MoveItemData(selItem, lstDataAttribute);
            }
            // Focus returns to listSettingData, whose GotFocus handler clears the source lists'
            // selections when focus arrives from elsewhere.
            listSettingData.Focus();

        }

        /// <summary>
        /// >>Buttonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBtn_Click(object sender, RoutedEventArgs e)
        {
            IList selectedData = listSettingData.SelectedItems;
            List<string> selectedItems = new List<string>();
            List<int> selectedItemIndex = new List<int>();
            // Indexes are sorted high to low so each RemoveAt leaves the pending lower indexes in
            // place, and the texts are collected in that same descending order.
            selectedItemIndex = AddSelectedItemIndex(selectedData);
            selectedItemIndex.Sort(ComparValue);
            foreach (int index in selectedItemIndex)
            {
                selectedItems.Add(listSettingData.Items[index].ToString());
                listSettingData.Items.RemoveAt(index);
            }
            // Inserting each text at 0 reverses the descending order back into list order: with A,
            // B, C, D and B and D selected, removal leaves A, C, and inserting D then B gives B,
            // D, A, C.
            foreach (string item in selectedItems)
            {
                listSettingData.Items.Insert(0, item);
            }
            // Removing and reinserting drops the moved texts from the selection, so they are
            // selected again by text.
            SelectedItemsData(selectedItems);
            // Here the edit mark is set after the move and only when anything was selected.
            if (0 < selectedItemIndex.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }
        }

        /// <summary>
        /// ▼Buttonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownBtn_Click(object sender, RoutedEventArgs e)
        {
            IList selectedData = listSettingData.SelectedItems;
            List<int> selectedItemIndex = new List<int>();
            List<string> selectedItemList = new List<string>();
            // The selected texts are copied before any move so they can be reselected afterwards.
            foreach (string data in selectedData)
            {
                selectedItemList.Add(data);
            }
            selectedItemIndex = AddSelectedItemIndex(selectedData);
            // Working from the bottom up means the entry just below a processed index has already
            // been handled, so no item is moved twice.
            selectedItemIndex.Sort(ComparValue);//降順
            foreach (int index in selectedItemIndex)
            {
                // A selected last entry comes first in descending order and the break ends the
                // whole loop, so nothing moves; with four entries and 1 and 3 selected, the list
                // stays as it was.
                if ((this.listSettingData.Items.Count - 1) == index)
                {
                    break;
                }
                // The text at the index is read now and located again by DownItemData, which uses
                // its first occurrence.
                string data = this.listSettingData.Items[index].ToString();
                DownItemData(data);
            }

            SelectedItemsData(selectedItemList);
            if (0 < selectedItemIndex.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }
        }

        /// <summary>
        /// ▲Buttonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpBtn_Click(object sender, RoutedEventArgs e)
        {
            IList selectedData = listSettingData.SelectedItems;
            List<int> selectedItemIndex = new List<int>();
            List<string> selectedItemList = new List<string>();
            // The edit mark is set before the move whenever anything is selected, even when a
            // selected top entry stops the move.
            if (0 < selectedData.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }

            foreach (string data in selectedData)
            {
                selectedItemList.Add(data);
            }
            selectedItemIndex = AddSelectedItemIndex(selectedData);
            // Ascending order mirrors DownBtn_Click and a selected top entry stops the loop at
            // once. With A, B, C, D and B and C selected, B moves to give B, A, C, D, then C moves
            // to give B, C, A, D.
            selectedItemIndex.Sort();
            foreach (int index in selectedItemIndex)
            {
                if (index == 0)
                {
                    break;
                }
                string data = this.listSettingData.Items[index].ToString();
                UpItemData(data);
            }
            SelectedItemsData(selectedItemList);
        }

        /// <summary>
        /// <<Buttonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BottomBtn_Click(object sender, RoutedEventArgs e)
        {
            IList selectedData = listSettingData.SelectedItems;
            List<string> selectedItems = new List<string>();
            List<int> selectedItemIndex = new List<int>();
            selectedItemIndex = AddSelectedItemIndex(selectedData);
            // The ascending pass collects texts in list order, the descending pass removes them
            // without shifting pending indexes, and Add appends them in list order: with A, B, C,
            // D and A and C selected the result is B, D, A, C.
            selectedItemIndex.Sort();
            foreach (int index in selectedItemIndex)
            {
                selectedItems.Add(listSettingData.Items[index].ToString());
            }
            selectedItemIndex.Sort(ComparValue);
            foreach (int index in selectedItemIndex)
            {
                listSettingData.Items.RemoveAt(index);
            }
            foreach (string item in selectedItems)
            {
                listSettingData.Items.Add(item);
            }

            SelectedItemsData(selectedItems);
            if (0 < selectedItemIndex.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }
        }

        /// <summary>
        /// ALLRemoveButtonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveAllBtn_Click(object sender, RoutedEventArgs e)
        {
            // Selects every chosen entry, then switches to each tab in turn and runs MoveLeftData,
            // which offers the selected names to both source lists and adds a record per pass; the
            // original tab is restored afterwards.
            listSettingData.SelectAll();
            int index = this.tabControlWindow.SelectedIndex;
            for (int i = 0; i < this.tabControlWindow.Items.Count; i++)
            {
                this.tabControlWindow.SelectedIndex = i;
                MoveLeftData();
            }
            this.tabControlWindow.SelectedIndex = index;
            if (0 < listSettingData.Items.Count)
            {
                this.SelectedItem.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, true);
            }
        }

        /// <summary>
        /// リスト内のデータ削除（引数指定）
        /// </summary>
        /// <param name="item"></param>
        /// <param name="listCtrl"></param>
        private void DeleteItemData(ComboValue<string> item, ListBox listCtrl)
        {
            try
            {
                // Removes the first entry whose ComboData equals that of item; the break leaves
                // the foreach right after the collection changes, since continuing would enumerate
                // a modified collection. An entry with null ComboData throws on Equals, and the
                // catch ends the search.
                ObservableCollection<ComboValue<string>> comboCollect = GetStockDataList(listCtrl);
                foreach (ComboValue<string> comboItem in comboCollect)
                {
                    if (comboItem.ComboData.Equals(item.ComboData))
                    {
                        comboCollect.Remove(comboItem);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
 
        }

        /// <summary>
        /// リスト内のデータ削除
        /// </summary>
        /// <param name="item"></param>
        /// <param name="listCtrl"></param>
        private void DeleteItemDataFromString(string item, ListBox listCtrl)
        {
            try
            {
                // Same search as DeleteItemData but matched against plain text; a null ListBox is
                // skipped and a text that is not found removes nothing.
                if (listCtrl != null)
                {
                    ObservableCollection<ComboValue<string>> comboCollect = GetStockDataList(listCtrl);
                    foreach (ComboValue<string> comboItem in comboCollect)
                    {
                        if (comboItem.ComboData.Equals(item))
                        {
                            comboCollect.Remove(comboItem);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// 下移動
        /// </summary>
        /// <param name="data"></param>
        private void DownItemData(string data)
        {
            try
            {
                // Finds the first occurrence of the text and swaps it with the entry below: with
                // A, B, C, moving B removes it to give A, C and inserts it at 2 to give A, C, B.
                // The last entry and a missing text stay put.
                int indexBef = this.listSettingData.Items.IndexOf(data);
                int count = this.listSettingData.Items.Count;
                if (indexBef != -1 && indexBef < (count - 1))
                {
                    this.listSettingData.Items.RemoveAt(indexBef);
                    this.listSettingData.Items.Insert(indexBef + 1, data);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 選択項目の格納配列登録
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private List<int> AddSelectedItemIndex(IList itemList)
        {
            List<int> selectedItemIndex = new List<int>();

            try
            {
                int index;
                // Each item is cast to string and located with IndexOf, so two equal texts both
                // resolve to the first one's index; a non-string item throws and the catch returns
                // the indexes gathered before it.
                foreach (string item in itemList)
                {
                    index = this.listSettingData.Items.IndexOf(item);
                    selectedItemIndex.Add(index);
                }
            }
            catch (Exception)
            {
            }
            return selectedItemIndex;
        }

        /// <summary>
        /// 選択済みリスト生成
        /// </summary>
        /// <param name="itemsList"></param>
        private void SelectedItemsData(List<string> itemsList)
        {
            try
            {
                // Adds each text to the current selection without clearing it, then focuses the
                // list; a failure stops the loop silently.
                foreach (string item in itemsList)
                {
                    this.listSettingData.SelectedItems.Add(item);
                }
                listSettingData.Focus();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 上移動
        /// </summary>
        /// <param name="data"></param>
        private void UpItemData(string data)
        {
            try
            {
                // Mirror of DownItemData: with A, B, C, moving C removes it to give A, B and
                // inserts it at 1 to give A, C, B. The first entry and a missing text stay put.
                int indexBef = this.listSettingData.Items.IndexOf(data);
                if (indexBef != -1 && 0 < indexBef)
                {
                    this.listSettingData.Items.RemoveAt(indexBef);
                    this.listSettingData.Items.Insert(indexBef - 1, data);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 対象ListBoxからコレクションを取得する
        /// </summary>
        /// <param name="listCtrl"></param>
        /// <returns></returns>
        private ObservableCollection<ComboValue<string>> GetStockDataList(ListBox listCtrl)
        {
            // Dispatches on the exact runtime type of the DataContext, so a subclass fails the
            // first two tests; anything else is cast to ListDataAttribute and throws if it is not
            // one, and a null DataContext throws at GetType.
            object conListObj = listCtrl.DataContext;
            ObservableCollection<ComboValue<string>> comboCollect = null;
            if (conListObj.GetType().Equals(typeof(ListDisplayColor)))
            {
                comboCollect = ((ListDisplayColor)conListObj).ItemsData;
            }
            else if (conListObj.GetType().Equals(typeof(ListMeasCond)))
            {
                comboCollect = ((ListMeasCond)conListObj).ItemsData;
            }
            else
            {
                comboCollect = ((ListDataAttribute)conListObj).ItemsData;
            }
            return comboCollect;
        }

        /// <summary>
        /// 項目移動処理
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="listContrl"></param>
        private void MoveItemData(string itemName, ListBox listContrl)
        {
            try
            {
                if (itemName != null)
                {
                    // The dictionary maps an ordering key to a text; each text goes through
                    // TranslationManager before it is compared with the name.
                    object conListObj = listContrl.DataContext;
                    Dictionary<int, string> itemCollect = null;
                    if (conListObj.GetType().Equals(typeof(ListDisplayColor)))
                    {
                        itemCollect =
                       ((ListDisplayColor)conListObj).GetItemsData();
                    }
                    else if (conListObj.GetType().Equals(typeof(ListMeasCond)))
                    {
                        itemCollect =
                        ((ListMeasCond)conListObj).GetItemsData();
                    }
                    else
                    {
                        itemCollect =
                        ((ListDataAttribute)conListObj).GetItemsData();
                    }
                    // matchIndex becomes the key of the first entry whose translated text equals
                    // the name; -1 marks that nothing matched and nothing is inserted.
                    int matchIndex = -1;
                    string translatedText;
                    foreach (KeyValuePair<int, string> item in itemCollect)
                    {
                        translatedText = Selretec.Translation.TranslationManager.Instance.Translate(item.Value).ToString();
                        if (translatedText.Equals(itemName))
                        {
                            matchIndex = item.Key;
                            break;
                        }
                    }

                    if (matchIndex != -1)
                    {
                        ObservableCollection<ComboValue<string>> comboCollect;
                        comboCollect = GetStockDataList(listContrl);
                        // comboSortBuff gathers the key of every entry now in the source
                        // collection, found by comparing its text with each translated dictionary
                        // value; entries with no matching value add no key.
                        List<int> comboSortBuff = new List<int>();
                        string comboItem;
                        foreach (ComboValue<string> conSel in comboCollect)
                        {
                            foreach (KeyValuePair<int, string> item in itemCollect)
                            {
                                comboItem = Selretec.Translation.TranslationManager.Instance.Translate(item.Value).ToString();
                                if (comboItem.Equals(conSel.ComboData))
                                {
                                    comboSortBuff.Add(item.Key);
                                    break;
                                }
                            }
                        }
                        comboSortBuff.Sort();

                        // insertedIndex is the position of the first key larger than matchIndex,
                        // or the end when none is larger: with keys 0, 2, 5 present and matchIndex
                        // 3 the entry goes to position 2, and with 7 it is appended. This equals a
                        // collection position while every entry has a key and the collection is in
                        // key order.
                        int insertedIndex;
                        insertedIndex = comboSortBuff.Count;
                        for (int i = 0; i < comboSortBuff.Count; i++)
                        {
                            if (matchIndex < comboSortBuff[i])
                            {
                                insertedIndex = i;
                                break;
                            }
                        }
                        // The entry is rebuilt from the name alone, and the first occurrence of
                        // the name is then removed from listSettingData.
                        comboCollect.Insert(insertedIndex,
                            new ComboValue<string>(itemName.ToString()));
                        listSettingData.Items.Remove(itemName);
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CancelButtonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Returns every chosen entry tab by tab as RemoveAllBtn_Click does, then refills
            // listSettingData with the saved names and takes them out of the source lists again,
            // so both sides match the saved settings.
            listSettingData.SelectAll();
            int index = this.tabControlWindow.SelectedIndex;
            for (int i = 0; i < this.tabControlWindow.Items.Count; i++)
            {
                this.tabControlWindow.SelectedIndex = i;
                MoveLeftData();
            }
            this.tabControlWindow.SelectedIndex = index;
            List<string> settingsData = MainWindow.MainInstance.GetDisplayItemsObj().GetItemsNameList();
            foreach (string data in settingsData)
            {
                listSettingData.Items.Add(data);
            }
            // As in RefreshListItemData, SelectAll plus the walk visits every saved name, but here
            // the source collections are not refilled through DefaultItems first.
            listSettingData.SelectAll();
            {
                IList itemList = listSettingData.SelectedItems;
                foreach (string item in itemList)
                {
                    DeleteItemDataFromString(item, this.lstDispColor);
                    DeleteItemDataFromString(item, this.lstDataAttribute);
                }
                listSettingData.UnselectAll();
                //スピンや、オートネーミングを元の値に戻す
                cboAutoNaming.Text = MainWindow.MainInstance.AutoNumberName;
                spinAutoNumber.Value = MainWindow.MainInstance.AutoNumber;
                ClearLabelColor();
                lstDispColor.UnselectAll();
                listSettingData.UnselectAll();
                // Setting the saved language index raises CboLanguage_SelectionChanged when it
                // differs from the current one, and that handler then finds it equal to
                // DispLanguage and keeps the normal color.
                cboLanguage.SelectedIndex = MainWindow.MainInstance.DispLanguage;
            }
        }

        /// <summary>
        /// AutoNaming判定
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsAutoNaming(string name)
        {
            // The pattern passes when its length, plus 2 if $N appears and 2 if $Y appears, does
            // not exceed AutoNamingMaxCount; each token adds 2 at most once however often it
            // occurs. With AB$N$Y the count is 6 + 4 = 10, so it passes only when the maximum is
            // at least 10.
            bool ret = true;
            int cnt = name.Length;
            if (name.IndexOf("$N") != -1)
            {
                cnt += 2;
            }
            if (name.IndexOf("$Y") != -1)
            {
                cnt += 2;
            }
            if (Peaks_LightColorApplication.Properties.Settings.Default.AutoNamingMaxCount < cnt)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// OKButtonイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            ParamEventArgs ee = new ParamEventArgs();
            //PCV_必須確認
            if (IsAutoNaming(cboAutoNaming.Text))
            {
                // ParamList carries the pattern, the language index and the auto number as strings
                // in that order, and ParamArrayList holds one element, the chosen texts in
                // on-screen order.
                ee.ParamList = new List<string>() { cboAutoNaming.Text, cboLanguage.SelectedIndex.ToString(), spinAutoNumber.Value.ToString() };
                ee.SequenceNumber = SequenceNumber.ParameterSet;

                List<string> things = new List<string>();
                foreach (string item in listSettingData.Items)
                {
                    things.Add(item);
                }
                ee.ParamArrayList = new List<object>() { things };
                MainWindow.MainInstance.ReceiveParameter(sender, ee);

                // Edit marks are cleared only after ReceiveParameter returns.
                ClearLabelColor();
            }
            else
            {
                // An invalid pattern is reported through MainWindow.IsError; nothing is sent, the
                // edit marks stay, and focus goes back to the pattern box.
                MainWindow.MainInstance.IsError(this, 3007);
                this.cboAutoNaming.Focus();
            }
        }

        /// <summary>
        /// エラー発行用
        /// </summary>
        /// <param name="code"></param>
        private void SendErrorCode(int code)
        {

            ParamEventArgs ee = new ParamEventArgs();

            List<string> errCode = new List<string>();
            errCode.Add(code.ToString());
            ee.ParamList = errCode;
            ee.SequenceNumber = SequenceNumber.ErrorSequence;
            // Raising the event needs a subscriber; with none the event field is null and the call
            // throws.
            ConnectDisplayEvent(this, ee);
        }

        /// <summary>
        /// 表示条件リストのキー押下時
        /// Tabの場合は無効、それ以外は通常動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingDataList_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking Tab and Shift+Tab as handled keeps them from moving focus out of the list;
            // Escape clears the selection and UpdateLayout refreshes the list at once.
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                listSettingData.UnselectAll();
                listSettingData.UpdateLayout();
            }
        }

        /// <summary>
        /// Autoのナンバーを設定
        /// </summary>
        /// <param name="autoNumber"></param>
        internal void SetAutoNumber(int autoNumber)
        {
            spinAutoNumber.Value = autoNumber;
        }

        /// <summary>
        /// 言語を設定
        /// </summary>
        /// <param name="sel"></param>
        private void SetLanguage(int sel)
        {
            cboLanguage.SelectedIndex = sel;
        }

        /// <summary>
        /// AutoNamingを設定
        /// </summary>
        /// <param name="name"></param>
        private void SetAutoNaming(string name)
        {
            cboAutoNaming.Text = name;
        }
        #endregion

        /// <summary>
        /// ExtendedColorSpace設定タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void ColorSpacetab_MouseEnter(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// ExtendedColorSpace設定タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void ColorSpacetab_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// codedValue設定タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void DataAttriTab_MouseEnter(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// DataAttribute選択タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void DataAttriTab_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// ExtendedColorSpace設定タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void ColorSpacetab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked tab gets the highlight color and the other goes back to white; the
            // handler runs in the preview phase, before the tab control handles the click.
            this.ColorSpacetab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
            this.DataAttriTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }
        /// <summary>
        /// DataAttribute設定タブコントロールのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void DataAttriTab_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.ColorSpacetab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            this.DataAttriTab.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(80, 180, 200));
        }

        /// <summary>
        /// autonamingに文字入力したときの検査
        /// autonamingに含まれる文字数がUIで設定した値より多くならないように設定
        /// jigの仕様上$Nと$Yはコードされているため検査に追加している。
        /// Jigの修正にあわせてここも修正必須。
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void CboAutoNaming_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab)
            {
                e.Handled = true;
            }
            else
            {
                // The count uses the text before the key takes effect and the same rule as
                // IsAutoNaming, but with >= so a key is refused as soon as the count reaches the
                // maximum: with AB$N the count is 4 + 2 = 6, and a maximum of 6 stops further
                // keys.
                string s = ((ComboBox)sender).Text;
                int cnt = s.Length;
                if (s.IndexOf("$N") != -1)
                {
                    cnt += 2;
                }
                if (s.IndexOf("$Y") != -1)
                {
                    cnt += 2;
                }
                if (Peaks_LightColorApplication.Properties.Settings.Default.AutoNamingMaxCount <= cnt)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// autonamingのgotfocusのイベント処理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void CboAutoNaming_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// autonamingのlostfocusのイベント処理
        /// <combobox名称 Text=sender.aaa/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void CboAutoNaming_LostFocus(object sender, RoutedEventArgs e)
        {
            // Compares the text with the saved pattern and sets the label color and the
            // AutoNaiming mark to match; that key string is spelled the same in ClearLabelColor
            // and the other pattern handlers, and must stay identical for the mark to clear.
            string autonama = ((ComboBox)sender).Text;
            if (MainWindow.MainInstance.AutoNumberName.Equals(autonama))
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", false);
            }
            else
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", true);
            }
        }

        /// <summary>
        /// The four mark keys cleared here are the ones the change handlers set; a key renamed in
        /// one place would leave a mark this method does not clear.
        /// </summary>
        private void ClearLabelColor()
        {
            // 変更したらオレンジで表示する項目の表示をナチュラルカラーに変更するメソッド
            this.cboLanguage.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.lblAutoNamingNo.Foreground = MainWindow.MainInstance.GetNormalColor();
            this.SelectedItem.Foreground = MainWindow.MainInstance.GetNormalColor();
            MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNumber", false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, "DisplayLanguage", false);
            MainWindow.MainInstance.MarkingEditPoint(this.Name, this.SelectedItem.Name, false);
             
             
        }

        /// <summary>
        /// autonamingのドロップダウンが閉じた時の色を変える
        /// <combobox名称 DropDownClosed=sender.aaa/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void CboAutoNaming_DropDownClosed(object sender, EventArgs e)
        {
            // Same check as CboAutoNaming_LostFocus, run when a pattern is picked from the
            // drop-down.
            string autonama = ((ComboBox)sender).Text;
            if (MainWindow.MainInstance.AutoNumberName.Equals(autonama))
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", false);
            }
            else
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", true);
            }
        }

        /// <summary>
        /// spinButtonのキー操作検証
        /// <combobox名称 KeyDown=sender.aaa/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void SpinAutoNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab)
            {
                e.Handled = true;
            }
            else
            {
                DevExpress.Xpf.Editors.SpinEdit spin = sender as DevExpress.Xpf.Editors.SpinEdit;
                #region texboxからの入力チェック
                // The check predicts the text after the key by inserting its digit at the caret,
                // without removing any selected text the key would replace.
                int pos = spin.SelectionStart;
                string s = spin.Text;
                string selText = spin.SelectedText;
                // At the start of the text no range check runs; only the full-selection NumPad0
                // case is refused.
                if (pos == 0)
                {
                    if (s.Length == selText.Length && e.Key.Equals(Key.NumPad0))
                    {
                        //全選択して0を入力するとエラーが起きるので、発生しないように
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // Any exception while building or parsing the candidate refuses the key.
                    try
                    {
                        // A non-digit key yields an empty string, so the current text itself is
                        // checked; with text 12, the caret at the end and key 5 the candidate is
                        // 125, refused when MaxValue is 99.
                        string keyStr = GetKeyString(e);
                        string newStr = s.Insert(pos, keyStr);
                        int value;
                        if (int.TryParse(newStr, out value))
                        {
                            // A comparison with a null MinValue or MaxValue is false, so a missing
                            // bound refuses nothing.
                            if (((value < spin.MinValue) && (spin.MinValue != null)) || ((spin.MaxValue < value) && (spin.MaxValue != null)))
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    catch
                    {
                        e.Handled = true;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// テンキーと、数字キーの入力値を返却する
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private string GetKeyString(KeyEventArgs e)
        {
            // Top-row and numeric-keypad digits map to the same character; every other key returns
            // an empty string.
            string ret = string.Empty;
            switch (e.Key)
            {
                case Key.D0:
                case Key.NumPad0:
                    ret = "0";
                    break;
                case Key.D1:
                case Key.NumPad1:
                    ret = "1";
                    break;
                case Key.D2:
                case Key.NumPad2:
                    ret = "2";
                    break;
                case Key.D3:
                case Key.NumPad3:
                    ret = "3";
                    break;
                case Key.D4:
                case Key.NumPad4:
                    ret = "4";
                    break;
                case Key.D5:
                case Key.NumPad5:
                    ret = "5";
                    break;
                case Key.D6:
                case Key.NumPad6:
                    ret = "6";
                    break;
                case Key.D7:
                case Key.NumPad7:
                    ret = "7";
                    break;
                case Key.D8:
                case Key.NumPad8:
                    ret = "8";
                    break;
                case Key.D9:
                case Key.NumPad9:
                    ret = "9";
                    break;
                default:
                    break;
            }
            return ret;
        }



        /// <summary>
        /// 入力検査
        /// 最大値より大きい物は、最大値を入力
        /// 最小値より小さい物は、最小値を入力
        /// <combobox名称 KeyDown=sender.aaa/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void SpinAutoNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.SpinEdit spin = sender as DevExpress.Xpf.Editors.SpinEdit;

            int value;
            // Text that does not parse as an integer is left untouched; otherwise the value is
            // clamped, e.g. 150 becomes 99 when MaxValue is 99.
            if (int.TryParse(spin.Text, out value))
            {
                if (((value < spin.MinValue) && (spin.MinValue != null)))
                {
                    //最小値より小さい場合は、最小値を入れる
                    spin.Value = spin.MinValue.Value;
                }
                else if (((spin.MaxValue < value) && (spin.MaxValue != null)))
                {
                    //最大値より大きい場合は、最大値を入れる
                    spin.Value = spin.MaxValue.Value;
                }
            }
        }

        /// <summary>
        /// spinButtonの値に変化があったときの、処理 
        /// <combobox名称 KeyUp=sender.aaa/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void SpinAutoNumber_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Unboxed values are compared with Equals, so the same number held as a different
            // boxed type counts as a change. A null OldValue (the first value) counts as a change.
            if (MainWindow.MainInstance != null && !Equals(e.OldValue, e.NewValue))
            {
                // Convert.ToInt32 turns a null NewValue into 0 and rounds a fractional value to
                // the nearest even integer, e.g. 2.5 becomes 2, before it is compared with the
                // saved AutoNumber.
                int autonum = Convert.ToInt32(e.NewValue);
                if (autonum != MainWindow.MainInstance.AutoNumber)
                {
                    this.lblAutoNamingNo.Foreground = MainWindow.MainInstance.GetEditColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNumber", true);
                }
                else
                {
                    this.lblAutoNamingNo.Foreground = MainWindow.MainInstance.GetNormalColor();
                    MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNumber", false);
                }
            }
        }

        /// <summary>
        /// autonamingのキー入力時に色を変える
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void CboAutoNaming_KeyUp(object sender, KeyEventArgs e)
        {
            // Same comparison as the LostFocus handler, run after every key so the label color
            // follows typing.
            string autonama = ((ComboBox)sender).Text;
            if (autonama.Equals(MainWindow.MainInstance.AutoNumberName))
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", false);
            }
            else
            {
                this.lblAutoNamingFormat.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "AutoNaiming", true);
            }
        }

        /// <summary>
        /// displaylanhuageが変更されたときの処理
        /// <combobox名称 SelectionChanged=sender.aaa/>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        /// </summary>
        private void CboLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any index other than the saved DispLanguage, including -1 when nothing is selected,
            // counts as an edit.
            if (MainWindow.MainInstance.DispLanguage != ((ComboBox)sender).SelectedIndex)
            {
                this.cboLanguage.Foreground = MainWindow.MainInstance.GetEditColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "DisplayLanguage", true);
            }
            else
            {
                this.cboLanguage.Foreground = MainWindow.MainInstance.GetNormalColor();
                MainWindow.MainInstance.MarkingEditPoint(this.Name, "DisplayLanguage", false);
            }
        }

        private void IsControlEnable(object sender, bool flg)
        {
            // A false flag leaves the view as it is; true reloads everything through
            // InitializeData.
            if (flg)
            {
                InitializeData();
            }
        }

        private void lstDispColor_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing a source list clears the chosen list's selection, and
            // listSettingData_GotFocus clears both source lists, so selections exist on one side
            // at a time.
            listSettingData.UnselectAll();
        }

        private void listSettingData_GotFocus(object sender, RoutedEventArgs e)
        {
            lstDispColor.UnselectAll();
            lstDataAttribute.UnselectAll();
        }

        private void lstDispColor_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key handling as SettingDataList_KeyDown, applied to this source list.
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                lstDispColor.UnselectAll();
                lstDispColor.UpdateLayout();
            }
        }

        private void lstDataAttribute_GotFocus(object sender, RoutedEventArgs e)
        {
            listSettingData.UnselectAll();
        }

        private void lstDataAttribute_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key handling as SettingDataList_KeyDown, applied to this source list.
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                lstDataAttribute.UnselectAll();
                lstDataAttribute.UpdateLayout();
            }
        }

    }
}
