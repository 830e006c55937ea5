/*
 * Manages a WinForms ListView of protection jobs or conversion jobs for a host form: it fills the
 * list from a VProConnection and opens the dialogs and wizards that run, edit, schedule and remove
 * those jobs. AddItemsToLists and AddConvertItemsToLists clear and rebuild the list, then restore
 * the selection by job ID. UpdateItems and UpdateConversionItems reconcile the existing rows with
 * a mark-and-sweep on each row's Tag, and all four raise selectedIndexChanged afterwards. One list
 * is expected to hold only BackupNowItem rows or only ConvertNowItem rows, because the methods
 * that read it cast its rows to one of those types. ConvertNow rebuilds a restore point cache from
 * every volume and points each included volume of a job at its newest usable image before running
 * the job, and CreateFullBackup leaves a new job ID that the next update call consumes to select
 * that job.
 */
using System;
using System.Collections;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceProcess;


using UI.Controls;
using UI.Forms;

using VProObj;
using VProAuto;

using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{    
    /// <summary>
    /// Summary description for JobList.
    /// </summary>
    public class JobList
    {
        /// <summary>
        /// Optional callback, invoked with no arguments after a full rebuild of the list finishes
        /// without an exception; when it is null it is skipped.
        /// </summary>
        public StartStatus startStatus;
        /// <summary>
        /// Optional callback that receives the ready status text and 0 after a full rebuild
        /// finishes without an exception; when it is null it is skipped.
        /// </summary>
        public ShowStatus showStatus;

        /// <summary>
        /// Holds the conversion row most recently handed to the schedule editor by
        /// ChangeConvertSchedule; it stays set after the editor returns and is not read anywhere
        /// else in this class.
        /// </summary>
        private VPro.GaldaLia.ConvertNowItem jobItemChangeSchedule;
        /// <summary>
        /// Job ID from CreateFullBackup that is waiting to be selected. UpdateItems or
        /// UpdateConversionItems selects the matching row, deselects the others and then resets
        /// this field to null, so each ID is used by one update only.
        /// </summary>
        private string m_sNewJobID;
        /// <summary>
        /// Source of jobs, volumes and the protector. When it is null, or its Protector is null,
        /// the two full-rebuild methods return without touching the list.
        /// </summary>
        private VProConnection m_Connection = null;

        /// <summary>
        /// Cache of restore points built from every volume's images by BuildImageCollection. It is
        /// cleared and refilled for each conversion job in ConvertNow, so it reflects the
        /// connection's state at that moment.
        /// </summary>
        private ArrangedItemsCollection<RestorePointItem> restorePointItems = new ArrangedItemsCollection<RestorePointItem>();

        /// <summary>
        /// The single list that every instance method reads and writes; whether it holds
        /// BackupNowItem or ConvertNowItem rows depends on which fill method the host calls.
        /// </summary>
        System.Windows.Forms.ListView m_JobsListView = null;
        /// <summary>
        /// Host form, used as owner and title for messages and for the wait cursor during
        /// refreshes.
        /// </summary>
        System.Windows.Forms.Form m_Form = null;

        /// <summary>
        /// Raised by hand after the list is rebuilt or reconciled. Each handler is called in turn
        /// with a null sender and null arguments, so handlers must not depend on either.
        /// </summary>
        public event EventHandler selectedIndexChanged;

        /// <summary>
        /// Only stores the three references; nothing is loaded until the host calls one of the fill
        /// methods.
        /// </summary>
        public JobList(Form frm, VProConnection vProConn, ListView jobsListView)
        {
            m_Form = frm;
            m_Connection = vProConn;
            m_JobsListView = jobsListView;
        }

        /// <summary>
        /// Takes all Jobs in the current connection and adds them to the JobListUI
        /// </summary>
        public void AddItemsToLists(ArrayList alSelectedJobItems)
        {
            // first make sure we are connected

            if (m_Connection == null || m_Connection.Protector == null)
            {
                // With no connected protector there is nothing to show. The list, the status
                // callbacks and the event are all left untouched, because this return happens
                // before the try block.
                return;
            }

            // The try covers the whole rebuild so that the finally block always ends the batch
            // update and raises selectedIndexChanged, even when reading the jobs fails.
            try
            {
                // Collections for storing job Ids of jobs that are currently select (highlighted)
                ArrayList previousSelection = new ArrayList();

                // Record each job that is currently selected
                if (m_JobsListView.SelectedItems.Count != 0)
                {
                    // Selected rows are kept as objects because Clear below discards them. The new
                    // rows are created fresh, so the selection is matched again by ImageJob.ID and
                    // not by reference. Every selected row must be a BackupNowItem; any other row
                    // type throws here and ends in the generic error message.
                    foreach (BackupNowItem item1 in m_JobsListView.SelectedItems)
                    {
                        previousSelection.Add(item1);
                    }
                }

                // BeginUpdate stops the ListView from repainting on each Add until EndUpdate runs
                // in the finally block.
                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();

                BackupNowItem item;
                
                bool defaultSelected = false; // set to false initially, since we'll mark something as selected, we'll set this to true
                
                // The job list is read once. A null result leaves the list empty, and that path
                // still reaches the status callbacks and the event.
                object[] ImageJobs = m_Connection.Jobs;

                if (ImageJobs != null)
                {
                    foreach (VProObj.ImageJob ij in ImageJobs)
                    {
                        int nJobType;

                        // Maps the job to the row kind passed to BackupNowItem: continuous
                        // differential jobs take 1, other jobs with incremental support take 4,
                        // and all the rest take 2. Continuous is tested first, so a continuous job
                        // that also reports incremental support still gets 1.
                        if (ij.Type == eIMAGE_TYPE.eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL)
                        {
                            nJobType = 1; // use the optical icon for continuous volumes. This will probably change later.

                        }
                        else if (ij.IncrementalSupport)
                        {
                            nJobType = 4; // job supports multiple recovery points
                        }
                        else
                        {
                            nJobType = 2; // job supports single recovery point
                        }

                        item = new BackupNowItem(m_Connection, null, ij, nJobType);
                        
                        item.ShowProperties();
                        

                        m_JobsListView.Items.Add(item);
                        // check if this job was selected, and mark it as selected if it was
                        foreach (BackupNowItem sourceBni in previousSelection)
                        {
                            // Restores the selection of a job that was highlighted before the
                            // rebuild. Several rows can end up selected if several were selected
                            // before.
                            if (ij.ID == sourceBni.ImageJob.ID)
                            {
                                item.Selected = true;
                                item.Focused = true;
                                defaultSelected = true;
                                break;
                            }
                        }

                        // Check if this job needs to be marked as default selected 
                        if (alSelectedJobItems != null && alSelectedJobItems.Count != 0)
                        {
                            // alSelectedJobItems holds ImageJob objects, not list rows. Each job
                            // whose ID appears there is selected in addition to any restored
                            // selection. A null or empty list skips this check, and an element of
                            // another type makes the cast throw into the generic error message.
                            foreach (ImageJob sourceij in alSelectedJobItems)
                            {
                                if (ij.ID == sourceij.ID)
                                {
                                    item.Selected = true;
                                    item.Focused = true;
                                    defaultSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Fallback when no row matched: select and focus the first row whose
                // iProtectionType is 4, the same value passed above for jobs with incremental
                // support. If no row has that value, the list is left with no selection.
                if (!defaultSelected)
                {
                    if (m_JobsListView.Items.Count > 0)
                    {
                        foreach (BackupNowItem bi in m_JobsListView.Items)
                        {
                            if (bi.iProtectionType == 4) // multiple recovery points
                            {
                                bi.Selected = true;
                                bi.Focused = true;
                                break;
                            }
                        }
                    }
                }

                // The status callbacks run only when the rebuild got this far without an
                // exception; the catch blocks skip them.
                if (startStatus != null) 
                {
                    startStatus();
                }

                if (showStatus != null) 
                {
                    showStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                // Permission failures get their own message; every other failure is reported as an
                // error reading backup definitions.
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // Ends the batch update and notifies listeners whether the rebuild succeeded or
                // failed, so controls that depend on the selection are refreshed after an error
                // too.
                m_JobsListView.EndUpdate();

                if (selectedIndexChanged != null)
                    foreach (EventHandler eht in selectedIndexChanged.GetInvocationList())
                        eht(null, null);
            }
        } // End AddItemsToLists()

        /// <summary>
        /// Takes all Jobs in the current connection and adds them
        /// to the JobListUI(Convert Now tab)
        /// </summary>
        public void AddConvertItemsToLists(ArrayList alSelectedJobItems)
        {
            // first make sure we are connected
            if (m_Connection == null || m_Connection.Protector == null)
            {
                // Same guard as AddItemsToLists: without a connected protector, the list and the
                // event are left as they are.
                return;
            }

            try
            {
                // Collections for storing job Ids of jobs that are currently select (highlighted)
                ArrayList previousSelection = new ArrayList();

                // Record each job that is currently selected
                if (m_JobsListView.SelectedItems.Count != 0)
                {
                    // Here every selected row must be a ConvertNowItem. The selection is matched
                    // again by ConvertJob.ID once the rows are rebuilt.
                    foreach (ConvertNowItem item1 in m_JobsListView.SelectedItems)
                    {
                        previousSelection.Add(item1);
                    }
                }

                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();

                bool defaultSelected = false; // set to false initially, since we'll mark something as selected, we'll set this to true

                // get the list of "ball and chain" conversion jobs.
                List<IP2vSystemInfo> convertJobs = null;
                // m_Connection was already checked above, so this test repeats that guard. A null
                // job list leaves the list empty.
                if (m_Connection != null)
                {
                    convertJobs = m_Connection.GetConversionJobs();
                }


                if (convertJobs != null)
                {
                    foreach (IP2vSystemInfo convertJob in convertJobs)
                    {
                        // Conversion rows are always created with kind 2, whatever the job.
                        int nJobType = 2;

                        ConvertNowItem item = new ConvertNowItem(m_Connection, null, convertJob, nJobType);

                        // populate the item subitems based on job type
                        item.ShowProperties();


                        m_JobsListView.Items.Add(item);
                        // check if this job was selected, and mark it as selected if it was
                        foreach (ConvertNowItem sourceBni in previousSelection)
                        {
                            // Rows that were selected before the rebuild are selected again when
                            // their conversion job ID is still present.
                            if (convertJob.ID == sourceBni.ConvertJob.ID)
                            {
                                item.Selected = true;
                                item.Focused = true;
                                defaultSelected = true;
                                break;
                            }
                        }

                        // Check if this job needs to be marked as default selected 
                        if (alSelectedJobItems != null && alSelectedJobItems.Count != 0)
                        {
                            // Here the caller's list holds P2vSystemInfoClass objects and matching
                            // is by ID. An element of any other type makes the cast throw into the
                            // generic error message.
                            foreach (P2vSystemInfoClass p2vJobClass in alSelectedJobItems)
                            {
                                if (convertJob.ID == p2vJobClass.ID)
                                {
                                    item.Selected = true;
                                    item.Focused = true;
                                    defaultSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Fallback selects and focuses the first row. The loop breaks after one pass, so
                // it acts on the row at index 0 and does nothing for an empty list.
                if (!defaultSelected)
                {
                    if (m_JobsListView.Items.Count > 0)
                    {
                        foreach (ConvertNowItem cni in m_JobsListView.Items)
                        {
                            cni.Selected = true;
                            cni.Focused = true;
                            break;
                        }
                    }
                }

                // As in AddItemsToLists, the status callbacks run only after an error-free
                // rebuild.
                if (startStatus != null)
                {
                    startStatus();
                }

                if (showStatus != null)
                {
                    showStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // Ends the batch update and notifies listeners on every path past the connection
                // guard.
                m_JobsListView.EndUpdate();

                if (selectedIndexChanged != null)
                    foreach (EventHandler eht in selectedIndexChanged.GetInvocationList())
                        eht(null, null);
            }
        } // End AddConvertItemsToLists()

        /// <summary>
        /// Takes all Jobs in the current connection and adds them to the JobListUI
        /// </summary>
        public void AddItemsToMissedBackupLists(ArrayList alSelectedJobItems)
        {
            // first make sure we are connected

            if (m_Connection.Protector == null)
            {
                // Only Protector is checked, so m_Connection must already be set when this is
                // called; this check also runs before the try block.
                return;
            }

            try
            {


                // Missed jobs are read through the IProtectorAuto4 interface of the protector. A
                // protector that does not implement it throws InvalidCastException, which lands in
                // the generic error message.
                object[] ImageJobs = (object[])((IProtectorAuto4)m_Connection.Protector).MissedBackupImageJobs;

                if (ImageJobs != null)
                {

                    // Rows are appended without clearing the list, without BeginUpdate, and
                    // without restoring the selection or raising selectedIndexChanged; whatever
                    // the list already holds stays in it.
                    foreach (VProObj.ImageJob ij in ImageJobs)
                    {
                        int nJobType;

                        // Same row-kind mapping as AddItemsToLists: 1 for continuous, 4 for
                        // incremental support, otherwise 2.
                        if (ij.Type == eIMAGE_TYPE.eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL)
                        {
                            nJobType = 1; // use the optical icon for continuous volumes. This will probably change later.

                        }
                        else if (ij.IncrementalSupport)
                        {
                            nJobType = 4; // job supports multiple recovery points
                        }
                        else
                        {
                            nJobType = 2; // job supports single recovery point
                        }

                        BackupNowItem bni = new BackupNowItem(m_Connection, null, ij, nJobType);

                        // Uses the missed-backup variant of the property display instead of
                        // ShowProperties.
                        bni.ShowMissedBackupProperties();                 

                        m_JobsListView.Items.Add(bni);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        } // End AddItemsToMissedBackupLists()

        /// <summary>
        /// used to update the jobs's status
        /// </summary>
        public void UpdateItems()
        {
            // Reconciles the existing rows with the connection's jobs instead of clearing them, so
            // rows for jobs that are still present keep their selection and position.
            try
            {
                m_JobsListView.BeginUpdate();

                object[] ImageJobs = null;
                if (m_Connection != null)
                {
                    // A null connection leaves ImageJobs null, so every existing row stays marked
                    // and is removed below.
                    ImageJobs = m_Connection.Jobs;
                }

                // Recorded before any row is added; a list that started empty gets its first row
                // selected below.
                bool start = (m_JobsListView.Items.Count == 0);

                // check for updated and deleted items
                foreach (BackupNowItem bi in m_JobsListView.Items)
                {
                    // Mark phase: every row starts as stale (Tag true). A row whose job is found
                    // again is set to false, new rows are created with false, and rows still true
                    // at the end are removed. Example: rows A and B, and the connection returns B
                    // and C; A stays true and is removed, B is refreshed and C is added.
                    bi.Tag = true;
                }

                if (ImageJobs != null)
                {

                    foreach (VProObj.ImageJob ij in ImageJobs)
                    {
                        // Linear search of the rows for each job, so the work grows with the
                        // number of jobs times the number of rows.
                        bool NotFound = true;

                        foreach (BackupNowItem checkBi in m_JobsListView.Items)
                        {
                            if (checkBi.ImageJob.ID == ij.ID)
                            {
                                // Clearing the mark keeps the row. The fresh ImageJob object
                                // replaces the old one so that the redisplay shows the current
                                // status.
                                checkBi.Tag = false;
                                // update if connection is refreshed                                  
                                checkBi.ImageJob = ij;
                                NotFound = false;
                                checkBi.ShowProperties();
                                break;
                            }
                        }

                        // add new item
                        if (NotFound)
                        {
                            // Same row-kind mapping as AddItemsToLists for jobs that have no row
                            // yet.
                            int nJobType;

                            if (ij.Type == eIMAGE_TYPE.eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL)
                            {
                                nJobType = 1; // use the optical icon for continuous volumes. This will probably change later.

                            }
                            else if (ij.IncrementalSupport)
                            {
                                nJobType = 4; // job supports multiple recovery points
                            }
                            else
                            {
                                nJobType = 2; // job supports single recovery point
                            }
                            // restore point folder
                            BackupNowItem item = new BackupNowItem(m_Connection, null, ij, nJobType);
                            // New rows must be marked false, or the sweep below would remove them
                            // straight away.
                            item.Tag = false;

                            item.ShowProperties();

                            m_JobsListView.Items.Add(item);
                        }
                    }
                }

                // now remove any items that need to be removed

                foreach (BackupNowItem bi in m_JobsListView.Items)
                {
                    // Sweep phase: rows still marked true have no matching job. They are
                    // deselected and unfocused, then removed.
                    if ((bool)bi.Tag == true)
                    {
                        bi.Selected = false;
                        bi.Focused = false;
                        m_JobsListView.Items.Remove(bi);
                    }
                }

                // If we have a new JobID, select the one that matches the previous	TPI 09907
                //  This insures that the new job will be selected when coming	back from a Wizard edit
                if (m_sNewJobID != null)
                {

                    // Selects only the row for the pending job and deselects every other row.
                    // Focus is set on the match but not cleared from the others. If the job is not
                    // in the list, no row stays selected.
                    foreach (BackupNowItem item in m_JobsListView.Items)
                    {
                        if (item.ImageJob.ID == m_sNewJobID)
                        {
                            item.Selected = true;
                            item.Focused = true;
                        }
                        else
                            item.Selected = false;
                    }

                    // Cleared even when no row matched, so a pending ID is used by one update
                    // only.
                    m_sNewJobID = null;
                }
                else
                {
                    if (m_JobsListView.Items.Count > 0)
                    {

                        // Without a pending job, an existing selection is kept. Only a list that
                        // started empty, or one with nothing selected, gets its first row selected
                        // and focused.
                        if ((start || m_JobsListView.SelectedItems.Count == 0))
                        {
                            m_JobsListView.Items[0].Selected = true;
                            m_JobsListView.Items[0].Focused = true;
                        }
                    }
                }

                // Raised inside the try, so an update that throws does not notify listeners.
                if (selectedIndexChanged != null)
                    foreach (EventHandler eht in selectedIndexChanged.GetInvocationList())
                        eht(null, null);

            }
            catch (UnauthorizedAccessException uae)
            {
                // Permission failures are reported; any other exception is ignored silently, and
                // only the batch update is ended in the finally block.
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception)
            {
            }
            finally
            {
                m_JobsListView.EndUpdate();
            }
        }//End UpdateItems()

        /// <summary>
        /// used to update the jobs' status on Convert Now tab
        /// </summary>
        public void UpdateConversionItems()
        {
            // Same mark-and-sweep reconciliation as UpdateItems, applied to ConvertNowItem rows
            // and the connection's conversion jobs.
            try
            {
                m_JobsListView.BeginUpdate();

                List<IP2vSystemInfo> convertJobs = null;
                if (m_Connection != null)
                {
                    convertJobs = m_Connection.GetConversionJobs();
                }

                bool start = (m_JobsListView.Items.Count == 0);

                // check for updated and deleted items
                foreach (ConvertNowItem cni in m_JobsListView.Items)
                {
                    // Marks every row stale; matched rows and new rows are reset to false, and the
                    // rest are removed below.
                    cni.Tag = true;
                }

                if (convertJobs != null)
                {

                    foreach (IP2vSystemInfo job in convertJobs)
                    {
                        bool NotFound = true;

                        foreach (ConvertNowItem checkCni in m_JobsListView.Items)
                        {
                            // A row whose conversion job ID is still present keeps its place and
                            // gets the fresh job object before it is redisplayed.
                            if (checkCni.ConvertJob.ID == job.ID)
                            {
                                checkCni.Tag = false;
                                // update if connection is refreshed                                  
                                checkCni.ConvertJob = job;
                                NotFound = false;
                                checkCni.ShowProperties();
                                break;
                            }
                        }

                        // add new item
                        if (NotFound)
                        {

                            // restore point folder
                            ConvertNowItem item = new ConvertNowItem(m_Connection, null, job, 2);
                            // New rows are created with kind 2 and marked false so that the sweep
                            // keeps them.
                            item.Tag = false;

                            item.ShowProperties();

                            m_JobsListView.Items.Add(item);
                        }
                    }
                }

                // now remove any items that need to be removed

                foreach (ConvertNowItem cni in m_JobsListView.Items)
                {
                    // Rows still marked true have no matching conversion job and are deselected,
                    // unfocused and removed.
                    if ((bool)cni.Tag == true)
                    {
                        cni.Selected = false;
                        cni.Focused = false;
                        m_JobsListView.Items.Remove(cni);
                    }
                }

                // If we have a new JobID, select the one that matches the previous	TPI 09907
                //  This insures that the new job will be selected when coming	back from a Wizard edit
                if (m_sNewJobID != null)
                {
                    // m_sNewJobID is shared with UpdateItems, so whichever update runs first
                    // consumes it. Here it is matched against ConvertJob.ID, and every row that
                    // does not match is deselected.
                    foreach (ConvertNowItem item in m_JobsListView.Items)
                    {
                        if (item.ConvertJob.ID == m_sNewJobID)
                        {
                            item.Selected = true;
                            item.Focused = true;
                        }
                        else
                            item.Selected = false;
                    }

                    m_sNewJobID = null;
                }
                else
                {
                    if (m_JobsListView.Items.Count > 0)
                    {

                        // Without a pending job, the first row is selected only when the list
                        // started empty or nothing is selected.
                        if ((start || m_JobsListView.SelectedItems.Count == 0))
                        {
                            m_JobsListView.Items[0].Selected = true;
                            m_JobsListView.Items[0].Focused = true;
                        }
                    }
                }

                // Raised only when the update got this far without an exception.
                if (selectedIndexChanged != null)
                    foreach (EventHandler eht in selectedIndexChanged.GetInvocationList())
                        eht(null, null);

            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions other than permission errors are ignored; the batch update is still
                // ended here.
                m_JobsListView.EndUpdate();
            }
        }//End UpdateConversionItems()

        /// <summary>
        /// Resets the list back to its original state
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public void RefreshData()
        {
            // The LinkDemand attribute requires the immediate caller to hold SecurityPermission.
            // The body rescans disks on the connection and then rebuilds the list with no extra
            // jobs to select, so only the previous selection is carried over.
            try
            {
                // The wait cursor is set on the host form and restored in the finally block, even
                // when an error is shown.
                m_Form.Cursor = Cursors.WaitCursor;
                if (m_Connection != null)
                {
                    m_Connection.RescanDisks();
                }

                // AddItemsToLists catches and reports its own errors, so the handlers below see
                // failures from the rescan rather than from the rebuild.
                AddItemsToLists(null);

            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                m_Form.Cursor = Cursors.Default;
            }
        }//End RefreshData()

        /// <summary>
        /// Resets the list back to its original state (on Convert Now tab)
        /// </summary>
        public void RefreshConversionData()
        {
            try
            {
                // No disk rescan here. The conversion list is rebuilt from the current connection,
                // with only the previous selection carried over.
                m_Form.Cursor = Cursors.WaitCursor;

                AddConvertItemsToLists(null);
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                m_Form.Cursor = Cursors.Default;
            }
        }//End RefreshConversionData()

        /// <summary>
        /// does the work of taking the selected conversion job and executes it
        /// </summary>
        public void ConvertNow()
        {
            // Returns at once when CheckControlAccess refuses, before the list is inspected.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
            {
                return;
            }

            try
            {
                // An empty selection is answered with a stop message instead of running anything.
                if (m_JobsListView.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(m_Form, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_BACKUP"),
                        StringTable.GetString("TITLE_ERROR"), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);

                    return;
                }
                bool bMultiple = false;
                ArrayList alPreviousJobs = new ArrayList();
                // bMultiple is true for every job except the last selected one. Example with 3
                // selected: nCount 1 and 2 are below 3, so the first two dialogs get true; at
                // nCount 3 the last gets false.
                int nCount = 1;
                int nTotalCount = m_JobsListView.SelectedItems.Count;

                IP2vSystemInfo convertJob = null;

                // Every selected row must be a ConvertNowItem; the jobs run one after another in
                // selection order.
                foreach (ConvertNowItem item in m_JobsListView.SelectedItems)
                {
                    if (nCount < nTotalCount)
                    {
                        bMultiple = true;
                    }
                    else
                    {
                        bMultiple = false;
                    }
                    nCount++;

                    convertJob = item.ConvertJob;
                    // Rewrites the source locations of the job's included volumes before the
                    // dialog sees the job, so the run uses the newest restore point found for each
                    // volume. The cache is rebuilt for every job in the loop.
                    GetLastestImagesForVolumes(convertJob);

                    ProtectorUtils.RunConvertJobDlg(m_Form.Handle, m_Connection.Protector, convertJob, false, bMultiple);

                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End ConvertNow()

        /// <summary>
        /// Points every included volume of the job at its newest usable image and rebuilds the
        /// restore point cache first. Only disks with CreateVirtualDisk set and non-null Volumes
        /// are changed, and within them only volumes with IncludeInVirtualDisk. Every exception is
        /// swallowed, so a failure leaves the remaining volumes untouched and ConvertNow still runs
        /// the job.
        /// </summary>
        private void GetLastestImagesForVolumes(IP2vSystemInfo convertJob)
        {
            try
            {
                BuildImageCollection();

                // Disks that are not an object[] come through as null here and return the same way
                // as an empty array.
                object[] jobDisks = convertJob.Disks as object[];
                if ((jobDisks == null) || (jobDisks.Length == 0))
                    return;

                foreach (IP2vDiskInfo jobDisk in jobDisks)
                {
                    if ((jobDisk.CreateVirtualDisk) &&
                        (jobDisk.Volumes != null))
                    {
                        // Volumes is cast with as. A value that is not an object[] gives a null
                        // array, which makes foreach throw into the silent catch.
                        foreach (IP2vVolumeInfo volume in jobDisk.Volumes as object[])
                        {
                            if (volume.IncludeInVirtualDisk)
                            {
                                UpdateVolumeWithLatestRP(volume);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }// GetLastestImagesForVolumes()

        /// <summary>
        /// Rebuilds restorePointItems from all images of all volumes on the connection, merging
        /// images that share a timestamp and path into one RestorePointItem. Example: two volumes
        /// imaged into the same path at the same moment give one item that holds both images, and a
        /// third image at another time starts a second item.
        /// </summary>
        private void BuildImageCollection()
        {
            try
            {
                // Cleared first so that items from an earlier conversion job do not carry over.
                restorePointItems.Clear();

                object[] volumes = m_Connection.Volumes;

                if (volumes != null)
                {
                    foreach (VProObj.Volume volume in volumes)
                    {
                        // A volume whose Images is not an object[] yields null, and the foreach
                        // below then throws. The catch reports a volume history error, and the
                        // items collected so far remain in the cache.
                        object[] images = volume.Images as object[];
                        RestorePointItem rpItem = null;

                        // add each image to image history
                        foreach (VProObj.Image image in images)
                        {
                            // Grouping step: an image joins an existing item only when both its
                            // local timestamp and its upper-cased path match; otherwise it starts
                            // a new item.
                            rpItem = GetRestorePointItemWithMatchingTime(image);
                            if (rpItem == null)
                            {
                                // creating new item
                                rpItem = new RestorePointItem(m_Connection, volume, image);
                                restorePointItems.Add(rpItem);
                            }
                            else
                            {
                                // updating existing item
                                rpItem.addImage(volume, image);
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                           e1.Message, VProUtils.MessageFlags.Error);
            }
        }//BuildImageCollection


        /// <summary>
        /// Linear search of restorePointItems for an item with the image's timestamp and path.
        /// Returns null for a null image, when nothing matches, or when reading the image throws,
        /// and the caller then starts a new item.
        /// </summary>
        private RestorePointItem GetRestorePointItemWithMatchingTime(VProObj.Image theImage)
        {
            if (theImage == null)
            {
                return null;
            }

            try
            {
                string imagePath = theImage.Location.Path.ToUpper();
                // The timestamp is converted to local time before comparing, so rpItem.Timestamp
                // must be in the same local time base for images to group together. Upper-casing
                // both paths makes the comparison ignore case.
                DateTime imageTimestamp = theImage.Timestamp.ToLocalTime();

                foreach (RestorePointItem rpItem in restorePointItems)
                {
                    if (imageTimestamp == rpItem.Timestamp &&
                        imagePath == rpItem.Location.ToUpper())
                    {
                        return rpItem;    // found matching item
                    }
                }
            }
            catch
            {
            }

            return null;
        }//GetRestorePointItemWithMatchingTime

        /// <summary>
        /// Leaves SourceLocation unchanged when the volume has no usable restore point; otherwise
        /// it parses the restore point's display file name into it.
        /// </summary>
        private void UpdateVolumeWithLatestRP(IP2vVolumeInfo volume)
        {
            ImageRestorePoint latestRP = GetLatestRecoveryPoint(volume);
            if (latestRP != null)
            {
                volume.SourceLocation.Parse(latestRP.Location.DisplayFilename);
            }
        }//UpdateVolumeWithLatestRP

        /// <summary>
        /// Scans the cache for the newest image that contains the given volume. Items with a broken
        /// image state are skipped, and so are items dated after today. Among the matching restore
        /// points the one with the latest Image.Timestamp wins, and the strict comparison keeps the
        /// first one found on ties. Returns null when nothing matches.
        /// </summary>
        private ImageRestorePoint GetLatestRecoveryPoint(IP2vVolumeInfo volume)
        {
            DateTime currentDate = DateTime.Now;
            ImageRestorePoint latestRecoveryPoint = null;

            // loop through each recovery point, looking for image that contains the volume
            foreach (RestorePointItem rpItem in restorePointItems)
            {
                if (rpItem.ImageState == eIMAGE_STATE.eIMAGE_STATE_BROKEN)
                {
                    continue;   // skip broken image
                }

                // Compares whole days only: any item from earlier today passes, while one stamped
                // tomorrow is skipped. Example: items from yesterday 10:00 and today 08:00 both
                // pass, and today's wins if it holds the volume.
                if (rpItem.Timestamp.Date.Ticks <= currentDate.Date.Ticks)
                {
                    // recovery point was created before or on the current day
                    // we can check the contents
                    foreach (ImageRestorePoint imageRestorePoint in rpItem.alImageRestorePoints)
                    {
                        if (imageRestorePoint.Volume == null)
                        {
                            continue;   // skip unprotected image
                        }

                        // Volumes match when the restore point volume's ID equals the conversion
                        // volume's VolumeID.
                        if (imageRestorePoint.Volume.ID == volume.VolumeID)
                        {
                            if (latestRecoveryPoint != null)
                            {
                                // already have latest, check to see if this one is later
                                    if (imageRestorePoint.Image.Timestamp > latestRecoveryPoint.Image.Timestamp)
                                    {
                                        latestRecoveryPoint = imageRestorePoint;
                                    }
                            }
                            else
                            {
                                // found first one
                                latestRecoveryPoint = imageRestorePoint;
                            }
                        }
                    }
                }
            }
            return latestRecoveryPoint;
        }//GetLatestRecoveryPoint


        /// <summary>
        /// Linear search of the connection's volumes by ID. Returns the first match, or null when
        /// there is none or the connection reports no volumes; m_Connection must be set.
        /// </summary>
        private VProObj.Volume FindVolume(IP2vVolumeInfo p2vVolume)
        {
            VProObj.Volume foundVolume = null;

            object[] volumes = m_Connection.Volumes;

            if (volumes != null)
            {
                foreach (VProObj.Volume volume in volumes)
                {
                    if (p2vVolume.VolumeID == volume.ID)
                    {
                        foundVolume = volume;
                        break;
                    }
                }
            }

            return foundVolume;
        }//FindVolume


        /// <summary>
        /// does the work of taking the selected jobs and runs them
        /// </summary>
        public void BackupNow()
        {
            // Returns at once when CheckControlAccess refuses, before the list is inspected.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
            {
                return;
            }

            try
            {
                if (m_JobsListView.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(m_Form, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_BACKUP"),
                        StringTable.GetString("TITLE_ERROR"), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);

                    return;
                }
                // bMultiple follows the same rule as in ConvertNow: true for every job but the
                // last selected.
                bool bMultiple = false;
                ArrayList alPreviousJobs = new ArrayList();
                int nCount = 1;
                int nTotalCount = m_JobsListView.SelectedItems.Count;

                // Every selected row must be a BackupNowItem; one run dialog is opened per job, in
                // selection order.
                foreach (BackupNowItem item in m_JobsListView.SelectedItems)
                {
                    if (nCount < nTotalCount)
                    {
                        bMultiple = true;
                    }
                    else
                    {
                        bMultiple = false;
                    }
                    nCount++;

                    // Chooses the backup type passed to the dialog. Continuous jobs keep their own
                    // type. Jobs with incremental support keep the full differential validation
                    // type, run incremental when IncrementalIndex is below 90 and full incremental
                    // from 90 up. All other jobs run a regular full backup. Example:
                    // IncrementalIndex 89 gives incremental, 90 gives full incremental.
                    if (item.ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL)	// this is a 360 job
                    {
                        // just use image job job type for continuous 
                        ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, item.ImageJob.Type, false, bMultiple);
                    }
                    else if (item.ImageJob.IncrementalSupport)	// use the settings in the image job to determine whether we run a full or an incremental
                    {
                        if (item.ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_FULL_DIFFERENTIAL_VALIDATION)
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_DIFFERENTIAL_VALIDATION, false, bMultiple);
                        }
                        else if (item.ImageJob.IncrementalIndex < 90)
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL, false, bMultiple);
                        }
                        else
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_INCREMENTAL, false, bMultiple);
                        }
                    }
                    else	// always run a full backup regardless
                    {
                        ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_REGULAR, false, bMultiple);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End BackupNow()

        /// <summary>
        /// does the work of taking the selected jobs and runs them
        /// </summary>
        public void MissedBackupNow()
        {
            // Unlike BackupNow, this works on checked rows rather than selected ones and performs
            // no access check before running.
            try
            {
                // An empty check set is answered with a stop message.
                if (m_JobsListView.CheckedItems.Count == 0)
                {
                    AlertDialog.Show(m_Form, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_CHKBOX_BACKUP"),
                        StringTable.GetString("TITLE_ERROR"), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Stop);

                    return;
                }
                bool bMultiple = false;
                ArrayList alPreviousJobs = new ArrayList();
                int nCount = 1;
                int nTotalCount = m_JobsListView.CheckedItems.Count;

                // Each checked job gets the same backup type choice as in BackupNow, and bMultiple
                // is true for all but the last checked job.
                foreach (BackupNowItem item in m_JobsListView.CheckedItems)
                {
                    if (nCount < nTotalCount)
                    {
                        bMultiple = true;
                    }
                    else
                    {
                        bMultiple = false;
                    }
                    nCount++;

                    if (item.ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL)	// this is a 360 job
                    {
                        // just use image job job type for continuous 
                        ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, item.ImageJob.Type, false, bMultiple);
                    }
                    else if (item.ImageJob.IncrementalSupport)	// use the settings in the image job to determine whether we run a full or an incremental
                    {

                        if (item.ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_FULL_DIFFERENTIAL_VALIDATION)
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_DIFFERENTIAL_VALIDATION, false, bMultiple);
                        }
                        else if (item.ImageJob.IncrementalIndex < 90)
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL, false, bMultiple);
                        }
                        else
                        {
                            ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_INCREMENTAL, false, bMultiple);
                        }
                    }
                    else	// always run a full backup regardless
                    {
                        ProtectorUtils.RunJobDlg(m_Form.Handle, m_Connection.Protector, item.ImageJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL_REGULAR, false, bMultiple);
                    }

                    // Each run job's row is removed from the list after its dialog call returns;
                    // nothing refills the list here.
                    m_JobsListView.Items.Remove(item);
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End MissedBackupNow()

        /// <summary>
        /// Allows the user to create a full backup
        /// </summary>
        public void CreateFullBackup()
        {
            // Delegates to the static overload and keeps the returned ID for the next UpdateItems
            // or UpdateConversionItems call to select.
            string newJobId = CreateFullBackup(m_Connection, m_Form);

            // A null result, from a cancelled wizard or an error, leaves any earlier pending ID in
            // place.
            if (newJobId != null)
            {
                m_sNewJobID = newJobId;
            }
        }

        /// <summary>
        /// Allows the user to create a full backup. This is a static function provided for reuse.
        /// </summary>
        /// <returns>The new job Id or null of user cancelled</returns>
        public static string CreateFullBackup(VProConnection vProConn, Form parentForm)
        {
            // Null is returned for a refused access check, a wizard that produced no job, or an
            // error.
            string newJobId = null;

            // parentForm must be non-null: the error handlers and the finally block use it without
            // checking, even though the topmost tests below check for null.
            try
            {
                if (!UIMainUtils.CheckControlAccess(vProConn, parentForm))
                {
                    return newJobId;
                }

                // While the modal wizard is open, the host dialog's m_bIsTopmostWindow flag is
                // cleared, and it is set again after the wizard closes.
                if (parentForm != null && parentForm is VProDialog)
                {
                    ((VProDialog)parentForm).m_bIsTopmostWindow = false;
                }

                WizardAddProtection wizard = new WizardAddProtection(vProConn, null, false, true);
                wizard.ShowInTaskbar = false;
                // Blocks until the wizard closes. Its dialog result is not consulted, only whether
                // it produced a job.
                wizard.ShowDialog(parentForm);

                if (parentForm != null && parentForm is VProDialog)
                {
                    ((VProDialog)parentForm).m_bIsTopmostWindow = true;
                }

                // save the job id if not cancelled
                VProObj.ImageJob currJob = wizard.GetCurrentJob();
                // A wizard with no current job counts as cancelled.
                if (currJob != null)
                {
                    newJobId = currJob.ID;
                }

            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // Resets the cursor on every path, including the early return after the access
                // check.
                parentForm.Cursor = Cursors.Default;
            }

            return newJobId;
        } // End CreateFullBackup()

        /// <summary>
        /// Allows the user to change a job's schedule
        /// </summary>
        public void ChangeSchedule()
        {
            try
            {
                // With no selection a stop message is shown. With more than one selected row
                // nothing happens at all, because the editor opens only for exactly one row.
                if (m_JobsListView.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(m_Form, StringTable.GetString("ERR_UIM_MSG_MUST_SELECT_A_PROTECTION"),
                        StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (m_JobsListView.SelectedItems.Count == 1)
                {

                    // as returns null when the row is not a BackupNowItem, and that null is passed
                    // on to EditSchedule.
                    BackupNowItem item = m_JobsListView.SelectedItems[0] as BackupNowItem;

                    UIMainUtils.EditSchedule(m_Connection, m_Form, item);
                }
            }
            catch (Exception e1)
            {
                // Every failure here, permission errors included, is reported as a schedule
                // editing error.
                Result Result1 = new Result("ERR_EDITING_SCHEDULE");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End ChangeSchedule()

        /// <summary>
        /// Allows the user to change a job's schedule (on Convert Now tab)
        /// </summary>
        public void ChangeConvertSchedule()
        {
            try
            {
                // Same rules as ChangeSchedule: no selection shows a message, and several selected
                // rows do nothing.
                if (m_JobsListView.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(m_Form, StringTable.GetString("ERR_UIM_MSG_MUST_SELECT_A_CONVERSION"),
                        StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (m_JobsListView.SelectedItems.Count == 1)
                {

                    // The selected conversion row is also kept in jobItemChangeSchedule; a row of
                    // another type stores and passes null.
                    jobItemChangeSchedule = m_JobsListView.SelectedItems[0] as ConvertNowItem;

                    UIMainUtils.EditConvertJobSchedule(m_Connection, m_Form, jobItemChangeSchedule);
                }
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_EDITING_CONVERSION_SCHEDULE");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End ChangeConvertSchedule()

        /// <summary>
        /// Allows the user to edit an imageJob
        /// </summary>
        public void EditImageJob()
        {
            try
            {
                // Only acts when exactly one row is selected, and the row's type decides which
                // wizard opens.
                if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                {
                    return;
                }

                if (m_JobsListView.SelectedItems.Count == 1)
                {
                    if (m_JobsListView.SelectedItems[0] is BackupNowItem)
                    {
                        BackupNowItem item = (BackupNowItem)m_JobsListView.SelectedItems[0];

                        // The host's topmost flag is cleared while a wizard is open and set again
                        // after it closes.
                        if (m_Form != null && m_Form is VProDialog)
                        {
                            ((VProDialog)m_Form).m_bIsTopmostWindow = false;
                        }

                        // A locked or managed job stops the edit here, before the wizard opens.
                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, item.ImageJob)) return;
                        WizardAddProtection wizard = new WizardAddProtection(m_Connection, item.ImageJob, false, false);
                        wizard.ShowInTaskbar = false;
                        // After a cancelled wizard the rows are reconciled with UpdateItems; any
                        // other result re-enables the job through the protector.
                        if (wizard.ShowDialog(m_Form) == DialogResult.Cancel)
                        {
                            // need to refresh items in case user did something
                            // to change the job. status or schedule
                            UpdateItems();

                        }
                        else
                        {
                            // need to enable the wizard here, because the expire script may disable it.
                            m_Connection.Protector.EnableImageJob(item.ImageJob.ID);
                        }

                        if (m_Form != null && m_Form is VProDialog)
                        {
                            ((VProDialog)m_Form).m_bIsTopmostWindow = true;
                        }
                    }
                    else if (m_JobsListView.SelectedItems[0] is ConvertNowItem)
                    {
                        ConvertNowItem item = (ConvertNowItem)m_JobsListView.SelectedItems[0];

                        if (m_Form != null && m_Form is VProDialog)
                        {
                            ((VProDialog)m_Form).m_bIsTopmostWindow = false;
                        }

                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, item.ConvertJob)) return;

                        // Reads the job's disk options through IP2vSystemInfo2. If the job does
                        // not implement that interface, the as cast gives null and reading Options
                        // throws into the edit error message. Options that are not
                        // IVmdkDiskOptions skip the target check.
                        IVmdkDiskOptions vmdkOptions = (item.ConvertJob as IP2vSystemInfo2).Options as IVmdkDiskOptions;
                        // Jobs with this target product are refused with an error that carries a
                        // help URL string, and the wizard is not opened.
                        if (vmdkOptions != null &&
                            vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_ESX2)
                        {
                            // ESX2 not supported in VM2
                            AlertDialog.ShowError(m_Form.Text, StringTable.GetString("ERR_EDIT_CONVERSION_ESX2"),
                                null, null,
                                StringTable.GetString("ERR_EDIT_CONVERSION_ESX2_HELP_URL"),
                                null, null, m_Form);
                            return;
                        }

                        WizardConvert wizard = new WizardConvert(m_Connection, item.ConvertJob, false);
                        wizard.ShowInTaskbar = false;
                        // Shown without an owner form and with its result ignored; the list is not
                        // updated here afterwards.
                        wizard.ShowDialog();


                        if (m_Form != null && m_Form is VProDialog)
                        {
                            ((VProDialog)m_Form).m_bIsTopmostWindow = true;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End EditImageJob()

        /// <summary>
        /// Allows the user to edit an imageJob
        /// </summary>
        public void EditOffsite()
        {
            try
            {
                if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                {
                    return;
                }

                // Only a single selected row is handled, and the hard cast requires it to be a
                // BackupNowItem.
                if (m_JobsListView.SelectedItems.Count == 1)
                {
                    BackupNowItem item = (BackupNowItem)m_JobsListView.SelectedItems[0];

                    if (m_Form != null && m_Form is VProDialog)
                    {
                        ((VProDialog)m_Form).m_bIsTopmostWindow = false;
                    }

                    if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, item.ImageJob)) return;


                    // The job's backup location decides whether offsite settings can be combined
                    // with it.
                    IImageLocation obLocation = ProtectorUtils.GetBackupLocationObject(item.ImageJob);

                    // Optical locations, or a next file name on a CD drive, conflict with offsite
                    // copies. If offsite is already configured the user only gets a warning and
                    // the settings dialog still opens; otherwise a stop message ends the method.
                    if (obLocation is OpticalLocation
                        || ProtectorUtils.IsDriveCD(m_Connection, obLocation.NextFilename))
                    {
                        // can not add offsite if writing to CD
                        if (VProUtils.IsOffsiteConfigured(item.ImageJob))
                        {
                            AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                                                        m_Form.Text, System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE"),
                                                        m_Form.Text, System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Stop);
                            return;
                        }
                    }

                    // Opened modally on the host form; the list is not refreshed here afterwards.
                    DlgOffsiteSettings dlg = new DlgOffsiteSettings(m_Connection, item.ImageJob, true);
                    dlg.ShowDialog(m_Form);

                    if (m_Form != null && m_Form is VProDialog)
                    {
                        ((VProDialog)m_Form).m_bIsTopmostWindow = true;
                    }
                }
            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, Result1,
                    e1.Message, VProUtils.MessageFlags.Error);
            }
        }//End EditOffsite()

        /// <summary>
        /// Removes an ImageJob
        /// </summary>
        public void RemoveImageJob()
        {
            // collect the job IDs of the selected items
            ArrayList alJobIDs = new ArrayList();
            // Collects the IDs of every selected row, and each row must be a BackupNowItem. With
            // nothing selected the list is empty, and the static overload does nothing after its
            // access check.
            foreach (BackupNowItem item in m_JobsListView.SelectedItems)
            {
                alJobIDs.Add(item.ImageJob.ID);
            }

            RemoveImageJob(m_Connection, m_Form, alJobIDs);
        }//End RemoveImageJob()

        /// <summary>
        /// Removes an ImageJob. This is a static funciton provided for reuse
        /// </summary>
        /// <param name="conn">The connection to use</param>
        /// <param name="parentForm">The parent form used for dialog purposes</param>
        /// <param name="alJobIDs">List of job Ids, possibly selected</param>
        public static void RemoveImageJob(VProConnection conn, Form parentForm, ArrayList alJobIDs)
        {
            // parentForm must be non-null, since the finally block and the handlers use it
            // directly. The jobs are removed in one call, and only after the user confirms and
            // none of them is locked or managed.
            try
            {
                if (!UIMainUtils.CheckControlAccess(conn, parentForm))
                {
                    return;
                }

                if (alJobIDs.Count > 0)
                {
					// The delete dialog, built from the connection and the IDs, is used as the
					// owner window of the OK/Cancel confirmation.
					DeleteProtectedVolumeDialog deleteDlg = new DeleteProtectedVolumeDialog(conn, alJobIDs);
					DialogResult dialogResult = AlertDialog.Show( (IWin32Window) deleteDlg,
						StringTable.GetString("TITLE_REMOVE_PROTECTION"),	System.Windows.Forms.MessageBoxButtons.OKCancel,
						System.Windows.Forms.MessageBoxIcon.Question);
					
					if (dialogResult == DialogResult.OK) 
					{
						// The wait cursor and Refresh repaint the form before the lock checks and
						// the removal; the finally block resets the cursor on every path,
						// including the early return.
						parentForm.Cursor = Cursors.WaitCursor;
						parentForm.Refresh();

						// Each ID must be a string. All jobs are checked before any is removed, so
						// removal is all-or-nothing: one locked or managed job returns and none
						// are removed.
						foreach (String jobId in alJobIDs)
						{
							if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, conn.Protector.get_ImageJob(jobId)))
								return;
						}

						// Removes the whole ID list at once; the list view rows are not touched
						// here.
						conn.RemoveImageJobs(alJobIDs);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_REMOVING_IMAGEJOB");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                parentForm.Cursor = Cursors.Default;
            }
        }//End RemoveImageJob()

        /// <summary>
        /// Removes a ConvertJob (on Convert Now tab)
        /// </summary>
        public void RemoveConvertJob()
        {
            // collect the job IDs of the selected items
            ArrayList alJobIDs = new ArrayList();
            // Collects the IDs of every selected row, and each row must be a ConvertNowItem.
            foreach (ConvertNowItem item in m_JobsListView.SelectedItems)
            {
                alJobIDs.Add(item.ConvertJob.ID);
            }

            RemoveConvertJob(m_Connection, m_Form, alJobIDs);
        }//End RemoveConvertJob()

        /// <summary>
        /// Removes a ConvertJob. (on Convert Now tab)
        /// This is a static funciton provided for reuse
        /// </summary>
        /// <param name="conn">The connection to use</param>
        /// <param name="parentForm">The parent form used for dialog purposes</param>
        /// <param name="alJobIDs">List of job Ids, possibly selected</param>
        public static void RemoveConvertJob(VProConnection conn, Form parentForm, ArrayList alJobIDs)
        {
            // Same flow as the static RemoveImageJob: access check, confirmation, a lock check on
            // every job, then one removal call. parentForm must be non-null.
            try
            {
                if (!UIMainUtils.CheckControlAccess(conn, parentForm))
                {
                    return;
                }

                if (alJobIDs.Count > 0)
                {
                    // The confirmation here is a Yes/No question shown on the host form.
                    DialogResult dialogResult = AlertDialog.Show(parentForm,
                       StringTable.GetString("UIM_QUES_REMOVE_SELECTED_CONVERTJOBS"),
                       StringTable.GetString("TITLE_REMOVE_CONVERSION"), System.Windows.Forms.MessageBoxButtons.YesNo,
                       System.Windows.Forms.MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        parentForm.Cursor = Cursors.WaitCursor;
                        parentForm.Refresh();

                        foreach (string jobID in alJobIDs)
                        {
                            // Each conversion job is fetched through IProtectorAuto6 for the lock
                            // check; one locked or managed job ends the whole removal before
                            // anything is removed.
                            if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, ((IProtectorAuto6)conn.Protector).GetConversionJob(jobID)))
                                return;
                        }

                        // Removes all confirmed conversion jobs in one call; the list view is not
                        // changed here.
                        conn.RemoveConvertJobs(alJobIDs);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Result Result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            uae.Message, VProUtils.MessageFlags.Error);

            }
            catch (Exception e1)
            {
                Result Result1 = new Result("ERR_REMOVING_CONVERSIONJOB");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, Result1,
                                            e1.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                parentForm.Cursor = Cursors.Default;
            }
        }//End RemoveConvertJob()

        /// <summary>
        /// Gets and Sets the connection used in this list
        /// </summary>
        public VProConnection Connection
        {
            get
            {
                return m_Connection;
            }

            // Replacing the connection does not reload the list. The next fill or update call
            // reads from the new one, and a null value makes the full-rebuild methods return
            // early.
            set
            {
                m_Connection = value;
            }
        }




    }
}
