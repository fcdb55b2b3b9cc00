using System;
using System.Collections.Generic;
using System.IO;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Tools to handle jobs in the system
    /// </summary>
    public static class JobTools
    {
        #region public

        /// <summary>
        /// Returns a list of all names of jobs in the system
        /// </summary>
        /// <returns>A string array with all job names</returns>
        public static string[] AvailabelJobs()
        {
            // These names must match the branches in GetJob and the name checks in Load, or a
            // listed job can't be built or loaded.
            List<string> tmp = new List<string>();
            tmp.Add(JobMediaportalStart.NAME);
            tmp.Add(JobMediaportalStop.NAME);
            tmp.Add(JobTVServiceStart.NAME);
            tmp.Add(JobTVServiceStop.NAME);
            tmp.Add(JobNetworkCheck.NAME);
            tmp.Add(JobExternalCommandStart.NAME);
            tmp.Add(JobHardwareDeviceRestart.NAME);

            return tmp.ToArray();
        }

        /// <summary>
        /// Gests a job with a given name, it's usage and it's order
        /// </summary>
        /// <param name="name">Name of the job</param>
        /// <param name="usage">Usage of the job</param>
        /// <param name="order">Order of the job</param>
        /// <returns>The new job</returns>
        /// <exception cref="ArgumentException">If name is null</exception>
        public static Job GetJob(string name, Job.USAGE usage, int order)
        {
            if (name == null)
            {
                throw new ArgumentException("name can't be null");
            }

            // If no branch matches, tmp stays null.
            Job tmp = null;

            if (name == JobMediaportalStart.NAME)
            {
                tmp = new JobMediaportalStart();
            }
            if (name == JobMediaportalStop.NAME)
            {
                tmp = new JobMediaportalStop();
            }
            if (name == JobTVServiceStart.NAME)
            {
                tmp = new JobTVServiceStart();
            }
            if (name == JobTVServiceStop.NAME)
            {
                tmp = new JobTVServiceStop();
            }
            if (name == JobNetworkCheck.NAME)
            {
                tmp = new JobNetworkCheck();
            }
            if (name == JobExternalCommandStart.NAME)
            {
                tmp = new JobExternalCommandStart();
            }
            if (name == JobHardwareDeviceRestart.NAME)
            {
                tmp = new JobHardwareDeviceRestart();
            }

            // Order and usage passed in here replace whatever the job's constructor set.
            tmp.Order = order;
            tmp.Usage = usage;
            return tmp;
        }

        /// <summary>
        /// Loads jobs from the file system with a given usage
        /// </summary>
        /// <param name="usage">Usage type of the job to load</param>
        /// <returns>List with jobs</returns>
        public static List<Job> Load(Job.USAGE usage)
        {
            List<Job> jobs = new List<Job>();
            string path = CommonSettings.AppDataPath + Job.JOBS_PATH;
            // A missing directory is not an error: the result is an empty list.
            if (!Directory.Exists(path))
            {
                Logger.Info("JobTools Load - Job Directory does not exist, skip loading jobs");
                return jobs;
            }

            try
            {
                string[] files = Directory.GetFiles(path, "*.xml");
                Logger.Debug("JobTools Load - Loading " + usage.ToString("g") + " jobs from " + path);

                foreach (string file in files)
                {
                    // Both checks test the full path as a substring. A file is used only if it
                    // contains the usage name, and it is loaded once for each job name it
                    // contains.
                    try
                    {
                        if (file.Contains(usage.ToString("G")))
                        {
                            if (file.Contains(JobMediaportalStart.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobMediaportalStart(file));
                            }
                            if (file.Contains(JobMediaportalStop.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobMediaportalStop(file));
                            }
                            if (file.Contains(JobTVServiceStart.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobTVServiceStart(file));
                            }
                            if (file.Contains(JobTVServiceStop.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobTVServiceStop(file));
                            }
                            if (file.Contains(JobNetworkCheck.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobNetworkCheck(file));
                            }
                            if (file.Contains(JobExternalCommandStart.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobExternalCommandStart(file));
                            }
                            if (file.Contains(JobHardwareDeviceRestart.NAME)) //must be the same check as in Job
                            {
                                jobs.Add(new JobHardwareDeviceRestart(file));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A job that can't be loaded is left out; the other jobs still load.
                        Logger.Warn("JobTools - Error loading job " + file + ": " + ex.Message);
                    }
                }
                // Sorting uses Job's own comparison.
                jobs.Sort(); //sort by order (ASC)
            }
            catch (Exception ex)
            {
                Logger.Warn("JobTools - Error loading jobs: " + ex.Message);
            }

            Logger.Debug("JobTools Load - Loaded " + jobs.Count + " " + usage.ToString("g") + " jobs");
            return jobs;
        }

        /// <summary>
        /// Removes all jobs from the filesystem by a job usage
        /// </summary>
        /// <param name="usage">Usage type of the jobs to remove</param>
        public static void RemoveJobs(Job.USAGE usage)
        {
            string path = CommonSettings.AppDataPath + Job.JOBS_PATH;
            try
            {
                // Here only files whose names start with the usage name are matched, while Load
                // accepts the usage name anywhere in the path.
                string[] files = Directory.GetFiles(path, usage.ToString("G") + "*.xml");
                Logger.Info("JobTools Remove - Removing " + files.Length + " " + usage.ToString("g") + " jobs from " + path);

                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn("JobTools Remove - Error removing jobs " + ex.Message);
            }
        }

        #endregion
    }
}
