#!/bin/bash
# Stand-in for Tools/mencoder/mencoder.exe: hands FileToFlv's arguments on to Debian's mencoder,
# less the two that its build refuses (-ffourcc FLV1 crashes it and the -lavfopts suboption
# i_certify_that_my_video_stream_does_not_use_b_frames is unknown); the FLV container is asked
# for with -lavfopts format=flv instead. Windows separators in paths become '/'.
args=()
while [ $# -gt 0 ]; do
  case "$1" in
    -ffourcc) shift 2; continue ;;
    -lavfopts) args+=(-lavfopts format=flv); shift 2; continue ;;
  esac
  args+=("${1//\\//}")
  shift
done
exec mencoder "${args[@]}"
